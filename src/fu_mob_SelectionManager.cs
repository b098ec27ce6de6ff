/*
 * Drives the unicorn's selection screen. Start places the scrolled background and the character by
 * GameManager.Instance.unicornStopNum, shows the total earnings and re-checks the car and house
 * purchases, whose state lives in the PlayerPrefs keys demand1 and demand2, with 2 meaning bought.
 * Pressing forward or rewind sets a flag that Update reads each frame to step the
 * SelectionScrollbar and animate the walk, and releasing clears both flags. Each purchase check
 * reads a fresh UnicornEarnings. When both demands reach 2, GFHouseCallout offers marriage, which
 * GirlfirendsStatus then turns into a scene load.
 */
using ChartboostSDK;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;
using UnityEngine.UI;

public class fu_mob_SelectionManager : MonoBehaviour
{
    public GameObject fatUnicorn;
    
    /// <summary>
    /// While true, Update steps the scrollbar forward. It is set by OnClickGoForward and cleared by
    /// OnUpStopForwardOrRewind, which also clears isGoRewind.
    /// </summary>
    bool isGoForward = false;
    bool isGoRewind = false;
    public GameObject btnForward;
    public GameObject btnRewind;
    public GameObject acadmyPopup;
    public GameObject enoughPopup;

    public float Speed = 0;

    public GameObject foot2;
    public GameObject foot1;

    /// <summary>
    /// Car message bubble; child 0 holds the Text that the bought branch rewrites.
    /// </summary>
    [SerializeField]
    GameObject CarCallout;

    [SerializeField]
    GameObject Car;
    [SerializeField]
    Sprite UnlockCarImage;

    // House_Instead
    [SerializeField]
    GameObject House;

    [SerializeField]
    GameObject HouseCallout;

    /// <summary>
    /// Child 0 is its Text. Child 2 is hidden once the car is bought and child 1 once the house is,
    /// so only unmet demands stay shown.
    /// </summary>
    [SerializeField]
    GameObject GFHouseCallout;
    void Start()
    {
        // Values other than 1, 2 or 3 leave the layout as the scene authored it.
        int unicornStopNumber = GameManager.Instance.unicornStopNum;
        Debug.Log(unicornStopNumber);
        if (unicornStopNumber == 1)
        {
            // Stop 1 plays the DOTween animations tagged StopNum1 on both the character and the
            // background.
            fatUnicorn.GetComponent<DOTweenAnimation>().DOPlayById("StopNum1");
            GameObject.Find("BGCanvas (4)/Panel/HorizontalBar/Container/Parent").GetComponent<DOTweenAnimation>().DOPlayById("StopNum1");     

        }else if (unicornStopNumber == 2)
        {
            // Stop 2 snaps the background to x = -2752 and the character to (-1, -2.59) before
            // playing the StopNum2 tween.
            GameObject.Find("BGCanvas (4)/Panel/HorizontalBar/Container/Parent").GetComponent<RectTransform>().anchoredPosition = new Vector2(-2752, 0);
            fatUnicorn.GetComponent<Animator>().enabled = true;
            fatUnicorn.transform.position = new Vector3(-1f, -2.59f, 0);
            GameObject.Find("BGCanvas (4)/Panel/HorizontalBar/Container/Parent").GetComponent<DOTweenAnimation>().DOPlayById("StopNum2");
            GameObject.Find("BtnCottonCandyShopNoEducation").SetActive(false);
            GameObject.Find("cart").GetComponent<Image>().color = new Color(1, 1, 1, 1);
            GameObject.Find("CircleHintCart").GetComponent<Image>().enabled = true;
            
            // SetRelative with an endless yoyo loop pulses the hint between its scale and that
            // scale plus 0.2 per axis, each half-cycle taking 0.25 s.
            GameObject.Find("CircleHintCart").GetComponent<RectTransform>().DOScale(new Vector3(0.2f, 0.2f, 0.2f), 0.25f).SetLoops(-1, LoopType.Yoyo).SetRelative(true);

        }else if (unicornStopNumber == 3)
        {
            // Stop 3 places the background further along, at x = -3535, and gives control to the
            // player by enabling scrolling and both walk buttons.
            GameObject.Find("BGCanvas (4)/Panel/HorizontalBar/Container/Parent").GetComponent<RectTransform>().anchoredPosition = new Vector2(-3535, 0);
            fatUnicorn.SetActive(true);
            GameObject.Find("BGCanvas (4)/Panel/HorizontalBar/Container").GetComponent<ScrollRect>().enabled = true;
            btnRewind.SetActive(true);
            btnForward.SetActive(true);
        }

        UnicornEarnings unicornEarnings = new UnicornEarnings();
        GameObject.Find("TotalEaringText").GetComponent<Text>().text = "$" + unicornEarnings.TotalEarning;
        // The car is checked before the house. Either check may call BothConditionsSet, and the
        // check below may call it again.
        CheckCarStatus1();
        HouseStatus();

        // With both bought, the marriage callout shows on every start.
        if (PlayerPrefs.GetInt("demand1") == 2 && PlayerPrefs.GetInt("demand2") == 2)
        {
            BothConditionsSet();
        }

        StartCoroutine(ChangeVoice());
    }

    /// <summary>
    /// Start-time car check. With demand1 below 2, it shows CarCallout for 2 s only when earnings
    /// are under 10000; at 10000 or more nothing happens. With demand1 at 2 or more, it re-applies
    /// the bought look and calls SubtractEaring on every call.
    /// </summary>
    public void CheckCarStatus1()
    {
        UnicornEarnings unicornEarnings = new UnicornEarnings();
        if (PlayerPrefs.GetInt("demand1") < 2)
        {
            if (unicornEarnings.TotalEarning < 10000)
            {
                StartCoroutine(trunOffCallout());
                GameObject.Find("oooooo").GetComponent<AudioSource>().Play();
                CarCallout.SetActive(true);
            }
        }
        else
        {
            // Writes any value above 2 back as 2, so the == 2 tests here, in Start and in
            // GirlfirendsStatus match.
            PlayerPrefs.SetInt("demand1", 2);

            if (PlayerPrefs.GetInt("demand1") == 2 && PlayerPrefs.GetInt("demand2") == 2)
            {
                BothConditionsSet();
            }

            GameObject.Find("Amazing").GetComponent<AudioSource>().Play();
            Destroy(GameObject.Find("Image (1)xcar"));
            Car.GetComponent<Image>().sprite = UnlockCarImage;
            unicornEarnings.SubtractEaring();
            // No timer hides the callout on this branch, so the congratulation stays up.
            CarCallout.SetActive(true);
            GFHouseCallout.transform.GetChild(2).gameObject.SetActive(false);
            CarCallout.transform.GetChild(0).gameObject.GetComponent<Text>().text = "Congratulations you purchased the Car";
        }
    }
    /// <summary>
    /// Bobs the frog four times with a restarting 1 s move to local y = 194. The sound starts only
    /// if it is not already playing, so repeated taps do not cut it off.
    /// </summary>
    public void frogTime()
    {
      GameObject.Find("ImageFrog").transform.DOLocalMoveY(194, 1).SetLoops(4, LoopType.Restart);
        
       
      if (!GameObject.Find("ImageFrog").GetComponent<AudioSource>().isPlaying)
        {
            GameObject.Find("ImageFrog").GetComponent<AudioSource>().Play();
        }

    }

    /// <summary>
    /// Raises the oops source to full volume after 2 s. It then fires the whistle sound and
    /// particles five times, at 5, 19, 49, 99 and 179 s after Start, since each wait adds to the
    /// last, and then ends.
    /// </summary>
    IEnumerator ChangeVoice()
    {
        yield return new WaitForSeconds(2f);
        GameObject.Find("oops").GetComponent<AudioSource>().volume = 1;
        yield return new WaitForSeconds(3f);
        GameObject.Find("whisteling").GetComponent<AudioSource>().Play();
        GameObject.Find("WhistlesParticles").GetComponent<ParticleSystem>().Play();
        yield return new WaitForSeconds(14f);
        GameObject.Find("whisteling").GetComponent<AudioSource>().Play();
        GameObject.Find("WhistlesParticles").GetComponent<ParticleSystem>().Play();
        yield return new WaitForSeconds(30f);
        GameObject.Find("whisteling").GetComponent<AudioSource>().Play();
        GameObject.Find("WhistlesParticles").GetComponent<ParticleSystem>().Play();
        yield return new WaitForSeconds(50f);
        GameObject.Find("whisteling").GetComponent<AudioSource>().Play();
        GameObject.Find("WhistlesParticles").GetComponent<ParticleSystem>().Play();
        yield return new WaitForSeconds(80f);
        GameObject.Find("whisteling").GetComponent<AudioSource>().Play();
        GameObject.Find("WhistlesParticles").GetComponent<ParticleSystem>().Play();


    }

    /// <summary>
    /// Movement is per frame, not per second. Each frame moves the scrollbar by 0.0014285714
    /// (1/700), so crossing 0 to 1 takes about 700 frames, about 11.7 s at 60 fps.
    /// </summary>
    private void Update()
    {
        if (isGoForward)
        {
            Debug.Log(GameObject.Find("BGCanvas (4)/Panel/HorizontalBar/Container/Parent").GetComponent<RectTransform>().anchoredPosition.x);
            GameObject scrollbar = GameObject.Find("SelectionScrollbar");
            // Scale x of 1 faces the character forward; rewind uses -1 to mirror it.
            fatUnicorn.transform.DOScaleX(1, 0.1f);
            scrollbar.GetComponent<Scrollbar>().value = scrollbar.GetComponent<Scrollbar>().value + 0.0014285714f;
            // The animator runs only strictly inside 0 to 0.98, so the character stands still at
            // value 0 and from 0.98 up.
            if(scrollbar.GetComponent<Scrollbar>().value > 0 && scrollbar.GetComponent<Scrollbar>().value < 0.98f)
            {
                fatUnicorn.GetComponent<Animator>().enabled = true;
            }
            else
            {
                fatUnicorn.GetComponent<Animator>().enabled = false;
            }

            // The walking sound is restarted only once it has stopped, so holding the button keeps
            // it playing back to back.
            if(!GameObject.Find("walkingSound").GetComponent<AudioSource>().isPlaying)
            {
                GameObject.Find("walkingSound").GetComponent<AudioSource>().Play();
            }
        }

        if (isGoRewind)
        {
            GameObject background = GameObject.Find("BGCanvas (4)/Panel/HorizontalBar/Container/Parent");
            GameObject scrollbar = GameObject.Find("SelectionScrollbar");
            Debug.Log(GameObject.Find("BGCanvas (4)/Panel/HorizontalBar/Container/Parent").GetComponent<RectTransform>().anchoredPosition.x);
            scrollbar.GetComponent<Scrollbar>().value = scrollbar.GetComponent<Scrollbar>().value - 0.0014285714f;

            // As forward: the walk animation runs only strictly between 0 and 0.98.
            if (scrollbar.GetComponent<Scrollbar>().value > 0 && scrollbar.GetComponent<Scrollbar>().value < 0.98f)
            {
                fatUnicorn.GetComponent<Animator>().enabled = true;
            }
            else
            {
                fatUnicorn.GetComponent<Animator>().enabled = false;
            }

            fatUnicorn.transform.DOScaleX(-1, 0.1f);

            // At x of 0 or more the background is at its start, so the walk animation is forced
            // off there as well.
            if (background.GetComponent<RectTransform>().anchoredPosition.x < 0)
            {

                Debug.Log("Grat");
            }
            else
            {
                Debug.Log("smaller");
                fatUnicorn.GetComponent<Animator>().enabled = false;
            }

            if (!GameObject.Find("walkingSound").GetComponent<AudioSource>().isPlaying)
            {
                GameObject.Find("walkingSound").GetComponent<AudioSource>().Play();
            }
        }
    }

    /// <summary>
    /// The coroutine waits 0.1 s before loading, so the three counters below are reset before the
    /// scene changes, even though they are written after it starts.
    /// </summary>
    public void OnClickLoadScene(string sceneName)
    {
        StartCoroutine(Co_LoadScene(sceneName));
        PlayerPrefs.SetInt("count_val", 0);
        PlayerPrefs.SetInt("played_val", 0);
        PlayerPrefs.SetInt("count_click", 0);

    }

    IEnumerator Co_LoadScene(string sceneName)
    {
        yield return new WaitForSeconds(0.1f);
        SceneManager.LoadScene(sceneName);
    }

    /// <summary>
    /// Shows the character's child at index 6 for one frame, since Co_ShowDialouge yields null
    /// once. It then unlocks the restaurant button, the academy hint, both walk buttons and
    /// scrolling.
    /// </summary>
    public void ShowDialouge()
    {
        fatUnicorn.transform.GetChild(6).gameObject.SetActive(true);
        StartCoroutine(Co_ShowDialouge());
    }
    IEnumerator Co_ShowDialouge()
    {
        yield return null;
        fatUnicorn.transform.GetChild(6).gameObject.SetActive(false);
        GameObject.Find("BtnUnicornRestaurant").GetComponent<Button>().interactable = true;
        ShowAcadmyHint();
         btnRewind.SetActive(true);
            btnForward.SetActive(true);
            GameObject.Find("BGCanvas (4)/Panel/HorizontalBar/Container").GetComponent<ScrollRect>().enabled = true;
    }

    /// <summary>
    /// Same endless 0.2 pulse that Start gives the cart hint.
    /// </summary>
    void ShowAcadmyHint()
    {
        GameObject.Find("CircleHintAcadmy").GetComponent<Image>().enabled = true;
        GameObject.Find("CircleHintAcadmy").GetComponent<RectTransform>().DOScale(new Vector3(0.2f, 0.2f, 0.2f), 0.25f).SetLoops(-1, LoopType.Yoyo).SetRelative(true);
    }

    public void ShowButtons()
    {
        btnRewind.SetActive(true);
        btnForward.SetActive(true);
    }

    public void OnClickGoForward()
    {
        isGoForward = true;
    }
    /// <summary>
    /// One release handler serves both buttons: it clears both directions and stops the animator
    /// and the walking sound.
    /// </summary>
    public void OnUpStopForwardOrRewind()
    {
        isGoRewind = false;
        isGoForward = false;
        fatUnicorn.GetComponent<Animator>().enabled = false;
        GameObject.Find("walkingSound").GetComponent<AudioSource>().Stop();
    }

    public void OnClickGoRewind()
    {
        isGoRewind = true;
    }

    /// <summary>
    /// With timeScale at 0, every WaitForSeconds coroutine here, such as the callout timers and the
    /// whistle schedule, is frozen until ClosePopup sets it back to 1.
    /// </summary>
    public void OnClickShowNotEducationPopup()
    {
        acadmyPopup.SetActive(true);
        Time.timeScale = 0;
    }

    /// <summary>
    /// Restores normal time for any object closed, whether or not that popup paused the game.
    /// </summary>
    public void ClosePopup(GameObject obj)
    {
        obj.SetActive(false);
        Time.timeScale = 1;
    }

    public void GiantFoodRestauratn()
    {
        StartCoroutine(GiantFoodCall());
    }

    /// <summary>
    /// The scene loads 1.5 s after the call (0.1 + 0.4 + 1), before the 1.4 s fade-out has
    /// finished. The interstitial is asked for once, on the tap.
    /// </summary>
    IEnumerator GiantFoodCall()
    {
        AdsHandler.Instance.ShowIntestitialAdmob();
        GameObject loading = Instantiate(Resources.Load("LoadingCanvas") as GameObject);
        loading.GetComponent<FadeScreen>().FadeInLoadingScreen(0.1f);
        yield return new WaitForSeconds(0.1f);
        yield return new WaitForSeconds(0.4f);
        loading.GetComponent<FadeScreen>().FadeOutLoadingScreen(1.4f);
        yield return new WaitForSeconds(1f);
        SceneManager.LoadScene("RestaurantScene");
    }

    /// <summary>
    /// Shows CombinedEarning instead of TotalEarning, then loads the YoutuebeInterface 1 scene in
    /// the same call.
    /// </summary>
    public void ClaimYoutubeEarnings()
    {
        UnicornEarnings unicornEarnings = new UnicornEarnings();
        GameObject.Find("TotalEaringText").GetComponent<Text>().text = "$" + unicornEarnings.CombinedEarning;
        SceneManager.LoadScene("YoutuebeInterface 1");
    }

    /// <summary>
    /// Button-driven twin of CheckCarStatus1, with the same branches and messages. Once the car is
    /// bought, it also loads MainLevel after 0.5 s.
    /// </summary>
    public void CheckCarStatus()
    {
        UnicornEarnings unicornEarnings = new UnicornEarnings();
        if (PlayerPrefs.GetInt("demand1") < 2)
        {
            if (unicornEarnings.TotalEarning < 10000)
            {
                StartCoroutine(trunOffCallout());
                GameObject.Find("oooooo").GetComponent<AudioSource>().Play();
                CarCallout.SetActive(true);
            }
        }
        else
        {
            PlayerPrefs.SetInt("demand1", 2);

            if (PlayerPrefs.GetInt("demand1") == 2 && PlayerPrefs.GetInt("demand2") == 2)
            {
                BothConditionsSet();
            }

            GameObject.Find("Amazing").GetComponent<AudioSource>().Play();
            Destroy(GameObject.Find("Image (1)xcar"));
            Car.GetComponent<Image>().sprite = UnlockCarImage;
            unicornEarnings.SubtractEaring();
            CarCallout.SetActive(true);
            GFHouseCallout.transform.GetChild(2).gameObject.SetActive(false);
            CarCallout.transform.GetChild(0).gameObject.GetComponent<Text>().text = "Congratulations you purchased the Car";
            StartCoroutine(CallScene());
        }
        
    }

    IEnumerator CallScene()
    {
        yield return new WaitForSeconds(0.5f);
        SceneManager.LoadScene("MainLevel");
    }

    /// <summary>
    /// The house needs 50000 against 10000 for the car. Below that, while it is not bought, it shows
    /// the callout for 2 s. At or above it, or once bought, it shows the house as bought; only the
    /// purchase itself (demand2 not yet 2) spends the earnings.
    /// </summary>
    public void HouseStatus()
    {
        UnicornEarnings unicornEarnings = new UnicornEarnings();
        if (unicornEarnings.TotalEarning < 50000 && PlayerPrefs.GetInt("demand2") < 2)
        {
            StartCoroutine(trunOffCalloutHouse());
            HouseCallout.SetActive(true);
            GameObject.Find("oops").GetComponent<AudioSource>().Play();
        }
        else
        {
            if (PlayerPrefs.GetInt("demand2") < 2)
            {
                unicornEarnings.SubtractEaring();
            }
            PlayerPrefs.SetInt("demand2", 2);

            if (PlayerPrefs.GetInt("demand1") == 2 && PlayerPrefs.GetInt("demand2") == 2)
            {
                BothConditionsSet();
            }

            // The house object is destroyed on every call that reaches this branch, including each
            // Start after the purchase.
            Destroy(House);
            GameObject.Find("Amazing").GetComponent<AudioSource>().Play();
            Destroy(GameObject.Find("Image (2)xHouse"));
            HouseCallout.SetActive(true);
            HouseCallout.transform.GetChild(0).gameObject.GetComponent<Text>().text = "Congratulations you purchased the House";
            GFHouseCallout.transform.GetChild(1).gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Only sets the callout active, its text, and hides children 1 and 2, so repeated calls from
    /// Start and the purchase checks leave the same state.
    /// </summary>
    void BothConditionsSet()
    {
        GFHouseCallout.SetActive(true);
        GFHouseCallout.transform.GetChild(0).gameObject.GetComponent<Text>().text = "Now you can marry me";
        GFHouseCallout.transform.GetChild(1).gameObject.SetActive(false);
        GFHouseCallout.transform.GetChild(2).gameObject.SetActive(false);
    }

    /// <summary>
    /// Each callout timer hides only its own callout, 2 s after it was shown.
    /// </summary>
    IEnumerator trunOffCalloutHouse()
    {
        yield return new WaitForSeconds(2f);
        HouseCallout.SetActive(false);
    }
    IEnumerator trunOffCallout()
    {
        yield return new WaitForSeconds(2f);
        CarCallout.SetActive(false);
    }

    /// <summary>
    /// With both demands at 2, it loads the married scene. LoadScene completes only at the end of
    /// the frame, so the oops sound still plays on this scene's object. Otherwise it shows
    /// GFHouseCallout for 2 s, with only the unmet demands visible.
    /// </summary>
    public void GirlfirendsStatus()
    {
        if (PlayerPrefs.GetInt("demand1") == 2 && PlayerPrefs.GetInt("demand2") == 2)
        {
            SceneManager.LoadScene("Happily Married Scene 0");
            GameObject.Find("oops").GetComponent<AudioSource>().Play();
        }
        else
        {
            GFHouseCallout.SetActive(true);
            StartCoroutine(trunOffGF_Callout());
        }
    }

    IEnumerator trunOffGF_Callout()
    {
        yield return new WaitForSeconds(2f);
        GFHouseCallout.SetActive(false);
    }

    public void PlayRandomSound()
    {
        // Random.Range with ints excludes the upper bound, so 0 through 5 each select one of the
        // six sounds.
        int randomInt = Random.Range(0, 6);
        switch (randomInt)
        {
            case 0:
                GameObject.Find("beautiful day").GetComponent<AudioSource>().Play();
                break;
            case 1:
                GameObject.Find("MoneyFast").GetComponent<AudioSource>().Play();
                break;
            case 2:
                GameObject.Find("oops").GetComponent<AudioSource>().Play();
                break;
            case 3:
                GameObject.Find("gota go").GetComponent<AudioSource>().Play();
                break;
            case 4:
                GameObject.Find("yeah").GetComponent<AudioSource>().Play();
                break;
            case 5:
                GameObject.Find("ouch").GetComponent<AudioSource>().Play();
                break;
        }
    }
}
