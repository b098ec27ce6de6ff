/*
 * Manages a row of video slots on one screen. On enable and again on start, it restores saved
 * screenshots from the persistent data folder, and captions from PlayerPrefs, into RawImage and
 * InputField slots, and marks each restored slot as submitted. ClickVideo1 to ClickVideo9 are
 * gated on their slot's "SubmitButton" key and pay one coin per tap, up to 50 taps. After that a
 * tap shows an overlay from housesSelection and starts a CheckTime coroutine that polls the clock
 * every ten seconds until the stored minute has passed. The per-slot MinuteN and MinuteNProcessing
 * keys persist across sessions; tap counts and pending-coin flags live only in fields, and
 * earnings are read through fresh UnicornEarnings instances.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using TMPro;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Slot n (counting from 1) maps to mainInputField[n-1], RawhousesSelection[n-1],
/// SubmitButtons[n-1] and key "SubmitButton"+(n-1), to overlay housesSelection[n], and to coin
/// template child n+1 of the "PanelUpper" object. The first child of housesSelection[0] is the hint
/// shown while Hint1 is below 2. Every array must be long enough for the highest slot touched, or
/// the fixed indexes throw.
/// </summary>
public class LoadRawImages_Mob : MonoBehaviour
{
	 /// <summary>
	 /// Panel that Start activates in both of its branches and that CloseBtn hides again.
	 /// </summary>
	 [SerializeField]
    GameObject Dollars;

    /// <summary>
    /// Set to the zero-based slot just before each restore in LoadImagesToGallery. Afterwards it
    /// holds the index of the last screenshot found, or keeps its earlier value when no file
    /// exists.
    /// </summary>
    int ArrayIndexIs;
    /// <summary>
    /// Entry 0 carries the hint child. Entries 1 to 9 are the cooldown overlays that ClickVideo1..9
    /// show and CheckTime1..9 hide. Path2Set..Path9Set also activate child 0 of entries 1 to 8.
    /// </summary>
    public GameObject[] housesSelection;
    /// <summary>
    /// Holders whose RawImage shows screenshot n at index n-1; WriteImageToDecorate replaces their
    /// texture.
    /// </summary>
    public GameObject[] RawhousesSelection;
    /// <summary>
    /// Reallocated to housesSelection.Length in both OnEnable and Start, so its entries start null
    /// after each reallocation.
    /// </summary>
    public Texture2D[] TextureArray;
    /// <summary>
    /// Caption fields; field n-1 is restored from, and saved to, the key "MYText"+n.
    /// </summary>
    public InputField[] mainInputField;

    /// <summary>
    /// One pair per slot. tapCount counts the paid taps in the current window and is reset to 0 by
    /// CheckTime or by a tap that arrives after the window ended; it is not saved, so each scene
    /// load starts it at 0. coinDue is raised by a counted tap and cleared by the same call once
    /// the coin is paid.
    /// </summary>
    bool coinDue1;
    int tapCount1;
    bool coinDue2;
    int tapCount2;
    bool coinDue3;
    int tapCount3;
    bool coinDue4;
    int tapCount4;
    bool coinDue5;
    int tapCount5;
    bool coinDue6;
    int tapCount6;
    bool coinDue7;
    int tapCount7;
    bool coinDue8;
    int tapCount8;
    bool coinDue9;
    int tapCount9;
    /// <summary>
    /// Written only by UpdateYoutubeEarning, as "$" followed by the YoutubeEarning value.
    /// </summary>
    public Text YoutubeEarningText;

    /// <summary>
    /// Plays the AudioSource on the object named "Click2". GameObject.Find only returns active
    /// objects; if none matches, the GetComponent call on the null result throws.
    /// </summary>
    public void CloseBtn()
    {
        Dollars.SetActive(false);
        GameObject.Find("Click2").GetComponent<AudioSource>().Play();
    }
    /// <summary>
    /// Hint1 is raised by ClickVideo1's first two payouts. Below 2 the two-step intro callout and
    /// the hint child are shown; from 2 upward only a single static prompt is set. Dollars is
    /// activated either way.
    /// </summary>
    void Start()
    {
        if (PlayerPrefs.GetInt("Hint1") < 2)
        {
            Dollars.SetActive(true);
            StartCoroutine(FirstVideoCallut());
            housesSelection[0].transform.GetChild(0).gameObject.SetActive(true);
        }
        else
        {
            Dollars.SetActive(true);
            youtubeCals.text = "Help fat unicorn earn money by clicking videos";
        }
        // A second full reload after the one in OnEnable. Each PathNSet it reaches writes the same
        // caption and submit keys again, so repeating it changes no stored value.
        TextureArray = new Texture2D[housesSelection.Length];
        LoadImagesToGallery();
        // Reads TotalEarning from a new UnicornEarnings for the label named "TotalEaringText";
        // Find matches that exact name.
        UnicornEarnings unicornEarnings = new UnicornEarnings();
        GameObject.Find("TotalEaringText").GetComponent<Text>().text = "$" + unicornEarnings.TotalEarning;
        print(unicornEarnings.YoutubeEarning);
        UpdateYoutubeEarning();
        // Resumes a video 1 cooldown persisted from an earlier session, without counting a tap.
        if (PlayerPrefs.GetInt("Minute1Processing") == 1)
        {
            // Only slot 1 is resumed at startup. Slots 2 to 9 resume their wait when their
            // ClickVideo handler sees MinuteNProcessing equal to 1.
            StartCoroutine(CheckTime1());
        }
        // Runs last, so buttons are hidden both for slots just restored and for slots submitted in
        // an earlier session.
        SubmitButtonStatus();
    }
    /// <summary>
    /// Button i is deactivated once "SubmitButton"+i reads above 0.
    /// </summary>
    [SerializeField]
    GameObject[] SubmitButtons;
    [SerializeField]
    string[] VideoCallouts;

    /// <summary>
    /// Started only from Start while Hint1 is below 2. The first line shows at once and is replaced
    /// after 2 seconds of scaled time.
    /// </summary>
    IEnumerator FirstVideoCallut()
    {
        youtubeCals.text = "i have published my first video on internet";
        yield return new WaitForSeconds(2f);
        youtubeCals.text = "your every click on my video i will earn money";

    }
    /// <summary>
    /// OnEnable runs before Start, so the gallery load here happens ahead of the one in Start and
    /// sizes the texture array itself.
    /// </summary>
    void OnEnable()
    {
        // LoadImagesToGallery reads TextureArray at indexes 0 to 9 for the files that exist.
        // housesSelection therefore needs at least ten entries when the tenth screenshot is
        // present, or the index throws.
        TextureArray = new Texture2D[housesSelection.Length];
        LoadImagesToGallery();
    }

    /// <summary>
    /// Callout text written by Start and FirstVideoCallut.
    /// </summary>
    [SerializeField]
    private TextMeshProUGUI youtubeCals;

    /// <summary>
    /// Checks ten fixed names, "GalleryScreenshot_1.png" to "GalleryScreenshot_10.png", in
    /// Application.persistentDataPath, each on its own. A missing file 3 does not stop file 4 from
    /// loading. Each file found gets its caption restored, its image loaded and made visible, and
    /// its slot marked as submitted.
    /// </summary>
    private void LoadImagesToGallery()
    {
        string ImageNoIs1 = Application.persistentDataPath + "/GalleryScreenshot_1.png";
        if (File.Exists(ImageNoIs1))
        {
            ArrayIndexIs = 0;
            // The caption must be restored before PathNSet, because PathNSet saves the field's
            // text back into the same key. For example, with "Hi" stored and an empty field, this
            // order writes "Hi" back; the reverse order would overwrite "Hi" with an empty string.
            mainInputField[ArrayIndexIs].text = PlayerPrefs.GetString("MYText1");
            WriteImageToDecorate(ImageNoIs1, TextureArray[0], RawhousesSelection[0]);
            // RawImage multiplies the texture by its color, so white shows the screenshot
            // untinted; Color(r,g,b) sets alpha to 1, so it is fully opaque.
            RawhousesSelection[0].GetComponent<RawImage>().color = new Color(1, 1, 1);
            RawhousesSelection[0].GetComponent<RawImage>().enabled = true;
            // Marks slot 1 submitted. Unlike Path2Set onward, it activates no housesSelection
            // child.
            Path1Set();
        }
        string ImageNoIs2 = Application.persistentDataPath + "/GalleryScreenshot_2.png";
        if (File.Exists(ImageNoIs2))
        {
            ArrayIndexIs = 1;
            mainInputField[ArrayIndexIs].text = PlayerPrefs.GetString("MYText2");
            WriteImageToDecorate(ImageNoIs2, TextureArray[1], RawhousesSelection[1]);
            RawhousesSelection[1].GetComponent<RawImage>().enabled = true;
            RawhousesSelection[1].GetComponent<RawImage>().color = new Color(1, 1, 1);
            Path2Set();
        }
        string ImageNoIs3 = Application.persistentDataPath + "/GalleryScreenshot_3.png";
        if (File.Exists(ImageNoIs3))
        {
            ArrayIndexIs = 2;
            mainInputField[ArrayIndexIs].text = PlayerPrefs.GetString("MYText3");
            WriteImageToDecorate(ImageNoIs3, TextureArray[2], RawhousesSelection[2]);
            RawhousesSelection[2].GetComponent<RawImage>().enabled = true;
            RawhousesSelection[2].GetComponent<RawImage>().color = new Color(1, 1, 1);
            Path3Set();
        }
        string ImageNoIs4 = Application.persistentDataPath + "/GalleryScreenshot_4.png";
        if (File.Exists(ImageNoIs4))
        {
            ArrayIndexIs = 3;
            mainInputField[ArrayIndexIs].text = PlayerPrefs.GetString("MYText4");
            // From slot 4 onward the indexes go through ArrayIndexIs instead of literals, with the
            // same effect as the earlier blocks.
            WriteImageToDecorate(ImageNoIs4, TextureArray[ArrayIndexIs], RawhousesSelection[ArrayIndexIs]);
            RawhousesSelection[ArrayIndexIs].GetComponent<RawImage>().enabled = true;
            RawhousesSelection[ArrayIndexIs].GetComponent<RawImage>().color = new Color(1, 1, 1);
            Path4Set();
        }
        string ImageNoIs5 = Application.persistentDataPath + "/GalleryScreenshot_5.png";
        if (File.Exists(ImageNoIs5))
        {
            ArrayIndexIs = 4;
            mainInputField[ArrayIndexIs].text = PlayerPrefs.GetString("MYText5");
            WriteImageToDecorate(ImageNoIs5, TextureArray[ArrayIndexIs], RawhousesSelection[ArrayIndexIs]);
            RawhousesSelection[ArrayIndexIs].GetComponent<RawImage>().enabled = true;
            RawhousesSelection[ArrayIndexIs].GetComponent<RawImage>().color = new Color(1, 1, 1);
            Path5Set();
        }
        string ImageNoIs6 = Application.persistentDataPath + "/GalleryScreenshot_6.png";
        if (File.Exists(ImageNoIs6))
        {
            ArrayIndexIs = 5;
            mainInputField[ArrayIndexIs].text = PlayerPrefs.GetString("MYText6");
            WriteImageToDecorate(ImageNoIs6, TextureArray[ArrayIndexIs], RawhousesSelection[ArrayIndexIs]);
            RawhousesSelection[ArrayIndexIs].GetComponent<RawImage>().enabled = true;
            RawhousesSelection[ArrayIndexIs].GetComponent<RawImage>().color = new Color(1, 1, 1);
            Path6Set();
        }
        string ImageNoIs7 = Application.persistentDataPath + "/GalleryScreenshot_7.png";
        if (File.Exists(ImageNoIs7))
        {
            ArrayIndexIs = 6;
            mainInputField[ArrayIndexIs].text = PlayerPrefs.GetString("MYText7");
            WriteImageToDecorate(ImageNoIs7, TextureArray[ArrayIndexIs], RawhousesSelection[ArrayIndexIs]);
            RawhousesSelection[ArrayIndexIs].GetComponent<RawImage>().enabled = true;
            RawhousesSelection[ArrayIndexIs].GetComponent<RawImage>().color = new Color(1, 1, 1);
            Path7Set();
        }

        string ImageNoIs8 = Application.persistentDataPath + "/GalleryScreenshot_8.png";
        if (File.Exists(ImageNoIs8))
        {
            ArrayIndexIs = 7;
            mainInputField[ArrayIndexIs].text = PlayerPrefs.GetString("MYText8");
            WriteImageToDecorate(ImageNoIs8, TextureArray[ArrayIndexIs], RawhousesSelection[ArrayIndexIs]);
            RawhousesSelection[ArrayIndexIs].GetComponent<RawImage>().enabled = true;
            RawhousesSelection[ArrayIndexIs].GetComponent<RawImage>().color = new Color(1, 1, 1);
            Path8Set();
        }
        string ImageNoIs9 = Application.persistentDataPath + "/GalleryScreenshot_9.png";
        if (File.Exists(ImageNoIs9))
        {
            ArrayIndexIs = 8;
            mainInputField[ArrayIndexIs].text = PlayerPrefs.GetString("MYText9");
            WriteImageToDecorate(ImageNoIs9, TextureArray[ArrayIndexIs], RawhousesSelection[ArrayIndexIs]);
            RawhousesSelection[ArrayIndexIs].GetComponent<RawImage>().enabled = true;
            RawhousesSelection[ArrayIndexIs].GetComponent<RawImage>().color = new Color(1, 1, 1);
            Path9Set();
        }
        string ImageNoIs10 = Application.persistentDataPath + "/GalleryScreenshot_10.png";
        if (File.Exists(ImageNoIs10))
        {
            ArrayIndexIs = 9;
            mainInputField[ArrayIndexIs].text = PlayerPrefs.GetString("MYText10");
            WriteImageToDecorate(ImageNoIs10, TextureArray[ArrayIndexIs], RawhousesSelection[ArrayIndexIs]);
            RawhousesSelection[ArrayIndexIs].GetComponent<RawImage>().enabled = true;
            RawhousesSelection[ArrayIndexIs].GetComponent<RawImage>().color = new Color(1, 1, 1);
            Path9Set();
        }
    }
    /// <summary>
    /// A missing key reads as 0, so buttons without a saved key stay as they are. The method only
    /// deactivates and never reactivates, and since the keys persist, a submitted slot's button
    /// stays hidden in later sessions.
    /// </summary>
    private void SubmitButtonStatus()
    {
        for (int i = 0; i < SubmitButtons.Length; i++)
        {
            if (PlayerPrefs.GetInt("SubmitButton" + i) > 0)
            {
                SubmitButtons[i].SetActive(false);
                print("Final");
            }
        }
    }

    /// <summary>
    /// Save-and-lock step for slot 1, also reached from LoadImagesToGallery. The caption
    /// round-trips through "MYText1", so the field shows exactly what was stored. "SubmitButton0"
    /// is set to 2, and any value above 0 both unlocks ClickVideo1 and hides SubmitButtons[0].
    /// </summary>
    public void Path1Set()
    {
        print("Path  Updated");
        // Fixed slot index used for the "SubmitButton" key; the caption key and field index are
        // written as literals here.
        int i = 0;
        print("Text Updated");
        PlayerPrefs.SetString("MYText1", mainInputField[0].text);
        mainInputField[0].text = PlayerPrefs.GetString("MYText1");
        PlayerPrefs.SetInt("SubmitButton" + i, 2);
        SubmitButtonStatus();
    }
    /// <summary>
    /// Same save-and-lock for slot 2 at index 1, using "MYText2" and "SubmitButton1". It also
    /// activates child 0 of housesSelection[1], which only appears while that parent, slot 1's
    /// overlay, is itself active.
    /// </summary>
    public void Path2Set()
    {
        print("Path  Updated");
        int i = 1;
        print("Text Updated");
        PlayerPrefs.SetString("MYText2", mainInputField[i].text);
        mainInputField[i].text = PlayerPrefs.GetString("MYText2");
        housesSelection[i].transform.GetChild(0).gameObject.SetActive(true);
        PlayerPrefs.SetInt("SubmitButton" + i, 2);
        SubmitButtonStatus();
    }
    /// <summary>
    /// Slot 3 at index 2: saves "MYText3", sets "SubmitButton2" and activates child 0 of
    /// housesSelection[2].
    /// </summary>
    public void Path3Set()
    {
        print("Path  Updated");
        int i = 2;
        print("Text Updated");
        PlayerPrefs.SetString("MYText3", mainInputField[i].text);
        mainInputField[i].text = PlayerPrefs.GetString("MYText3");
        housesSelection[i].transform.GetChild(0).gameObject.SetActive(true);
        PlayerPrefs.SetInt("SubmitButton" + i, 2);
        SubmitButtonStatus();
    }
    /// <summary>
    /// Slot 4 at index 3: saves "MYText4", sets "SubmitButton3" and activates child 0 of
    /// housesSelection[3].
    /// </summary>
    public void Path4Set()
    {
        print("Path  Updated");
        int i = 3;
        print("Text Updated");
        PlayerPrefs.SetString("MYText4", mainInputField[i].text);
        mainInputField[i].text = PlayerPrefs.GetString("MYText4");
        housesSelection[i].transform.GetChild(0).gameObject.SetActive(true);
        PlayerPrefs.SetInt("SubmitButton" + i, 2);
        SubmitButtonStatus();
    }
    /// <summary>
    /// Slot 5 at index 4: saves "MYText5", sets "SubmitButton4" and activates child 0 of
    /// housesSelection[4].
    /// </summary>
    public void Path5Set()
    {
        print("Path  Updated");
        int i = 4;
        print("Text Updated");
        PlayerPrefs.SetString("MYText5", mainInputField[i].text);
        mainInputField[i].text = PlayerPrefs.GetString("MYText5");
        housesSelection[i].transform.GetChild(0).gameObject.SetActive(true);
        PlayerPrefs.SetInt("SubmitButton" + i, 2);
        SubmitButtonStatus();
    }
    /// <summary>
    /// Slot 6 at index 5: saves "MYText6", sets "SubmitButton5" and activates child 0 of
    /// housesSelection[5].
    /// </summary>
    public void Path6Set()
    {
        print("Path  Updated");
        int i = 5;
        print("Text Updated");
        PlayerPrefs.SetString("MYText6", mainInputField[i].text);
        mainInputField[i].text = PlayerPrefs.GetString("MYText6");
        housesSelection[i].transform.GetChild(0).gameObject.SetActive(true);
        PlayerPrefs.SetInt("SubmitButton" + i, 2);
        SubmitButtonStatus();
    }
    /// <summary>
    /// Slot 7 at index 6: saves "MYText7", sets "SubmitButton6" and activates child 0 of
    /// housesSelection[6].
    /// </summary>
    public void Path7Set()
    {
        print("Path  Updated");
        int i = 6;
        print("Text Updated");
        PlayerPrefs.SetString("MYText7", mainInputField[i].text);
        mainInputField[i].text = PlayerPrefs.GetString("MYText7");
        housesSelection[i].transform.GetChild(0).gameObject.SetActive(true);
        PlayerPrefs.SetInt("SubmitButton" + i, 2);
        SubmitButtonStatus();
    }
    /// <summary>
    /// Slot 8 at index 7: saves "MYText8", sets "SubmitButton7" and activates child 0 of
    /// housesSelection[7].
    /// </summary>
    public void Path8Set()
    {
        print("Path  Updated");
        int i = 7;
        print("Text Updated");
        PlayerPrefs.SetString("MYText8", mainInputField[i].text);
        mainInputField[i].text = PlayerPrefs.GetString("MYText8");
        housesSelection[i].transform.GetChild(0).gameObject.SetActive(true);
        PlayerPrefs.SetInt("SubmitButton" + i, 2);
        SubmitButtonStatus();
    }
    /// <summary>
    /// Slot 9 at index 8: saves "MYText9", sets "SubmitButton8" and activates child 0 of
    /// housesSelection[8].
    /// </summary>
    public void Path9Set()
    {
        print("Path  Updated");
        int i = 8;
        print("Text Updated");
        PlayerPrefs.SetString("MYText9", mainInputField[i].text);
        mainInputField[i].text = PlayerPrefs.GetString("MYText9");
        housesSelection[i].transform.GetChild(0).gameObject.SetActive(true);
        PlayerPrefs.SetInt("SubmitButton" + i, 2);
        SubmitButtonStatus();
    }


    /// <summary>
    /// Tap handler for slot 1 with three outcomes: resume a running cooldown, count and pay a tap,
    /// or, after 50 taps, either start a new window or show the overlay and wait. For example, taps
    /// 1 to 50 each pay one coin; a 51st tap before the stored minute has passed shows
    /// housesSelection[1] and starts CheckTime1.
    /// </summary>
    public void ClickVideo1()
    {
        // Until Path1Set has run, "SubmitButton0" reads 0 and only the payout block below is
        // reached. That block does nothing then, because coinDue1 is raised only inside this
        // branch.
        if (PlayerPrefs.GetInt("SubmitButton" + 0) > 0)
        {
            // A tap here is neither counted nor paid. Each such tap starts a further CheckTime1,
            // and whichever instance first sees the minute pass clears the flag and hides the
            // overlay. Unlike slots 2 to 9, this branch leaves housesSelection[1] as it is.
            if (PlayerPrefs.GetInt("Minute1Processing") == 1)
            {
                StartCoroutine(CheckTime1());
                print("Shift");
            }
            else
            {
                // The overlay is hidden before counting, so a counted tap leaves it hidden unless
                // the cap branch below shows it again.
                housesSelection[1].SetActive(false);
                // Counts whole minutes of the local clock, so the value does not wrap at the hour.
                System.DateTime DateTime = System.DateTime.Now;
                int Minutes = (int)(DateTime.Ticks / TimeSpan.TicksPerMinute);
                // Each counted tap rewrites "Minute1" to the current minute plus one, so the
                // window slides with the latest tap. For example, taps in minutes 1000 and 1003
                // store 1001 and then 1004.
                if (tapCount1 < 50)
                {
                    coinDue1 = true;
                    tapCount1++;
                    // A tap in minute m stores m + 1. CheckTime1 releases once the clock reads
                    // m + 2, because the test is strictly "stored < current".
                    int newMinutes = Minutes + 1;
                    print("Counting");
                    PlayerPrefs.SetInt("Minute1", newMinutes);
                }
                else if (tapCount1 >= 50)
                {
                    if (coinDue1 == true)
                    {
                        int newMinutes = Minutes + 1;
                        PlayerPrefs.SetInt("Minute1", newMinutes);
                        print("bool Checking");
                    }
                    print("Not Checking" + PlayerPrefs.GetInt("Minute1"));
                    print("Not Checking" + Minutes);
                    // Once the stored minute is behind the clock the window is over: the overlay
                    // stays hidden and the budget starts again, as CheckTime1 would reset it.
                    if (PlayerPrefs.GetInt("Minute1") < Minutes)
                    {
                        print("Not Checking");
                        tapCount1 = 0;
                    }
                    else
                    {
                        // CheckTime1 sets "Minute1Processing" after its first frame, so taps from
                        // then on go to the resume branch instead of this one.
                        housesSelection[1].SetActive(true);
                        StartCoroutine(CheckTime1());
                        print("Shift");
                    }
                    print("Shift");
                }
                print("Shift");
                print("Not Checking" + PlayerPrefs.GetInt("Minute1"));
                print("Not Checking" + Minutes);
            }
        }
        // A tap inside the budget leaves a coin due. It is paid and cleared in this block, so one
        // tap pays out at most once.
        if (coinDue1 == true)
        {
            // Hint1 counts the first payouts: 0 goes to 1, and 1 goes to 2. From the third payout
            // on, the hint child is hidden and child 0 of "YoutubeClaimButton" is activated, and
            // this repeats on each later payout.
            if (PlayerPrefs.GetInt("Hint1") < 2)
            {
                int NoOfClicks = PlayerPrefs.GetInt("Hint1");
                NoOfClicks++;
                PlayerPrefs.SetInt("Hint1", NoOfClicks);
            }
            else
            {
                housesSelection[0].transform.GetChild(0).gameObject.SetActive(false);
                GameObject.Find("YoutubeClaimButton").transform.GetChild(0).gameObject.SetActive(true);
            }
            // Clones child 2 of "PanelUpper" as the coin, placed at that child's x and y with z
            // set to 0. Each of the three Find calls searches the scene again.
            GameObject coin = Instantiate(GameObject.Find("PanelUpper").transform.GetChild(2).gameObject, new Vector3(GameObject.Find("PanelUpper").transform.GetChild(2).position.x, GameObject.Find("PanelUpper").transform.GetChild(2).position.y, 0), Quaternion.identity);
            // Assigning transform.parent keeps the clone's world position, so it stays over the
            // template child while becoming part of the panel.
            coin.transform.parent = GameObject.Find("PanelUpper").transform;
            coin.SetActive(true);
            // The write goes through a new UnicornEarnings and UpdateYoutubeEarning reads back
            // through another new one. The label therefore shows whatever that type reports after
            // the assignment, which depends on how it keeps state between instances.
            UnicornEarnings unicornEarnings = new UnicornEarnings();
            unicornEarnings.YoutubeEarning = 1;
            UpdateYoutubeEarning();
            coinDue1 = false;
            print("Shift");
        }
        print("Not Checking" + PlayerPrefs.GetInt("Minute1"));
    }
    /// <summary>
    /// Polls slot 1's cooldown. The first yield delays the first check by one frame. After that,
    /// the clock is compared every 10 seconds, so release comes up to 10 seconds after the minute
    /// boundary.
    /// </summary>
    IEnumerator CheckTime1()
    {
        yield return null;
        print("Not Checking" + PlayerPrefs.GetInt("Minute1"));
        while (true)
        {
            System.DateTime DateTimes1 = System.DateTime.Now;
            int Minutes1 = (int)(DateTimes1.Ticks / TimeSpan.TicksPerMinute);
            // If "Minute1" was never written, it reads 0, so the loop releases on its first check.
            if (PlayerPrefs.GetInt("Minute1") < Minutes1)
            {
                // Restores the tap budget and clears the persisted flag, so the next tap takes the
                // counting path.
                tapCount1 = 0;
                PlayerPrefs.SetInt("Minute1Processing", 0);
                print("Minutes Complete Please Proceed");
                housesSelection[1].SetActive(false);
                break;
            }
            print("Checking");
            // Rewritten on every poll. If the app quits before release, the flag stays at 1 and
            // Start resumes this coroutine next session.
            PlayerPrefs.SetInt("Minute1Processing", 1);
            // WaitForSeconds runs on scaled time, so with Time.timeScale at 0 the loop never
            // advances.
            yield return new WaitForSeconds(10f);
            print("Not Checking" + PlayerPrefs.GetInt("Minute1"));
        }
    }


    /// <summary>
    /// Mirrors ClickVideo1 for slot 2: gated on "SubmitButton1", using "Minute2" and
    /// "Minute2Processing", overlay housesSelection[2] and coin template child 3. There is no Hint1
    /// handling.
    /// </summary>
    public void ClickVideo2()
    {
        if (PlayerPrefs.GetInt("SubmitButton" + 1) > 0)
        {
            // Resuming also shows housesSelection[2] again, so the overlay is visible while the
            // cooldown is rechecked; the tap is neither counted nor paid.
            if (PlayerPrefs.GetInt("Minute2Processing") == 1)
            {
                StartCoroutine(CheckTime2());
                housesSelection[2].SetActive(true);
                print("Shift");
            }
            else
            {
                housesSelection[2].SetActive(false);
                System.DateTime DateTimes2 = System.DateTime.Now;
                int Minutes2 = (int)(DateTimes2.Ticks / TimeSpan.TicksPerMinute);
                // Same sliding 50-tap window as slot 1, keyed on "Minute2".
                if (tapCount2 < 50)
                {

                    coinDue2 = true;
                    tapCount2++;
                    int newMinutes = Minutes2 + 1;
                    print("Counting");
                    PlayerPrefs.SetInt("Minute2", newMinutes);
                }
                else if (tapCount2 >= 50)
                {
                    if (coinDue2 == true)
                    {
                        int newMinutes = Minutes2 + 1;
                        PlayerPrefs.SetInt("Minute2", newMinutes);
                        print("bool Checking");
                    }

                    print("Not Checking" + PlayerPrefs.GetInt("Minute2"));
                    print("Not Checking" + Minutes2);
                    // A tap after the stored minute resets the count without paying; otherwise the
                    // overlay is shown and CheckTime2 begins polling.
                    if (PlayerPrefs.GetInt("Minute2") < Minutes2)
                    {
                        print("Not Checking");
                        tapCount2 = 0;
                    }
                    else
                    {
                        housesSelection[2].SetActive(true);
                        StartCoroutine(CheckTime2());
                        print("Shift");
                    }
                    print("Shift");
                }
                print("Shift");
                print("Not Checking" + PlayerPrefs.GetInt("Minute2"));
                print("Not Checking" + Minutes2);
            }
        }
        if (coinDue2 == true)
        {
            // Coin template index for slot 2: child 3 of "PanelUpper".
            int i = 3;
            GameObject coin = Instantiate(GameObject.Find("PanelUpper").transform.GetChild(i).gameObject, new Vector3(GameObject.Find("PanelUpper").transform.GetChild(i).position.x, GameObject.Find("PanelUpper").transform.GetChild(i).position.y, 0), Quaternion.identity);
            coin.transform.parent = GameObject.Find("PanelUpper").transform;
            coin.SetActive(true);
            UnicornEarnings unicornEarnings = new UnicornEarnings();
            unicornEarnings.YoutubeEarning = 1;
            UpdateYoutubeEarning();
            coinDue2 = false;
            print("Shift");
        }
        print("Not Checking" + PlayerPrefs.GetInt("Minute1"));
    }
    /// <summary>
    /// Same polling as CheckTime1 for slot 2. It clears "Minute2Processing" and tapCount2 and hides
    /// housesSelection[2] once "Minute2" is behind the clock.
    /// </summary>
    IEnumerator CheckTime2()
    {
        yield return null;
        print("Not Checking" + PlayerPrefs.GetInt("Minute2"));
        while (true)
        {
            System.DateTime DateTimes2 = System.DateTime.Now;
            int Minutes2 = (int)(DateTimes2.Ticks / TimeSpan.TicksPerMinute);
            if (PlayerPrefs.GetInt("Minute2") < Minutes2)
            {
                tapCount2 = 0;
                PlayerPrefs.SetInt("Minute2Processing", 0);
                print("Minutes Complete Please Proceed");
                housesSelection[2].SetActive(false);
                break;
            }
            print("Checking");
            PlayerPrefs.SetInt("Minute2Processing", 1);
            yield return new WaitForSeconds(10f);
            print("Not Checking" + PlayerPrefs.GetInt("Minute2"));
        }
    }

    /// <summary>
    /// Slot 3: gated on "SubmitButton2", using "Minute3" keys, overlay housesSelection[3] and coin
    /// template child 4.
    /// </summary>
    public void ClickVideo3()
    {
        if (PlayerPrefs.GetInt("SubmitButton" + 2) > 0)
        {
            // Resuming re-shows the overlay and starts another CheckTime3 without counting or
            // paying.
            if (PlayerPrefs.GetInt("Minute3Processing") == 1)
            {
                StartCoroutine(CheckTime3());
                housesSelection[3].SetActive(true);
                print("Shift");
            }
            else
            {

                housesSelection[3].SetActive(false);
                System.DateTime DateTimes3 = System.DateTime.Now;
                int Minutes3 = (int)(DateTimes3.Ticks / TimeSpan.TicksPerMinute);

                if (tapCount3 < 50)
                {
                    coinDue3 = true;
                    tapCount3++;
                    int newMinutes = Minutes3 + 1;
                    print("Counting");
                    PlayerPrefs.SetInt("Minute3", newMinutes);
                }
                else if (tapCount3 >= 50)
                {
                    if (coinDue3 == true)
                    {
                        int newMinutes = Minutes3 + 1;
                        PlayerPrefs.SetInt("Minute3", newMinutes);
                        print("bool Checking");
                    }
                    print("Not Checking" + PlayerPrefs.GetInt("Minute3"));
                    print("Not Checking" + Minutes3);
                    // Example: "Minute3" stored at 2001 with the clock at 2001 keeps the overlay;
                    // at 2002 the budget resets on this tap.
                    if (PlayerPrefs.GetInt("Minute3") < Minutes3)
                    {
                        print("Not Checking");
                        tapCount3 = 0;
                    }
                    else
                    {
                        housesSelection[3].SetActive(true);
                        StartCoroutine(CheckTime3());
                        print("Shift");
                    }
                    print("Shift");
                }
                print("Shift");
                print("Not Checking" + PlayerPrefs.GetInt("Minute3"));
                print("Not Checking" + Minutes3);
            }
        }
        if (coinDue3 == true)
        {
            // Coin template index for slot 3: child 4 of "PanelUpper".
            int i = 4;
            GameObject coin = Instantiate(GameObject.Find("PanelUpper").transform.GetChild(i).gameObject, new Vector3(GameObject.Find("PanelUpper").transform.GetChild(i).position.x, GameObject.Find("PanelUpper").transform.GetChild(i).position.y, 0), Quaternion.identity);
            coin.transform.parent = GameObject.Find("PanelUpper").transform;
            coin.SetActive(true);
            UnicornEarnings unicornEarnings = new UnicornEarnings();
            unicornEarnings.YoutubeEarning = 1;
            UpdateYoutubeEarning();
            coinDue3 = false;
            print("Shift");
        }
        print("Not Checking" + PlayerPrefs.GetInt("Minute3"));
    }
    /// <summary>
    /// Polls slot 3 every 10 seconds, persisting "Minute3Processing" until the stored minute has
    /// passed.
    /// </summary>
    IEnumerator CheckTime3()
    {
        yield return null;
        print("Not Checking" + PlayerPrefs.GetInt("Minute3"));
        while (true)
        {
            System.DateTime DateTimes3 = System.DateTime.Now;
            int Minutes3 = (int)(DateTimes3.Ticks / TimeSpan.TicksPerMinute);
            if (PlayerPrefs.GetInt("Minute3") < Minutes3)
            {
                tapCount3 = 0;
                PlayerPrefs.SetInt("Minute3Processing", 0);
                print("Minutes Complete Please Proceed");
                housesSelection[3].SetActive(false);
                break;
            }
            print("Checking");
            PlayerPrefs.SetInt("Minute3Processing", 1);
            yield return new WaitForSeconds(10f);
            print("Not Checking" + PlayerPrefs.GetInt("Minute3"));
        }
    }
    /// <summary>
    /// Slot 4: gated on "SubmitButton3", using "Minute4" keys, overlay housesSelection[4] and coin
    /// template child 5.
    /// </summary>
    public void ClickVideo4()
    {
        if (PlayerPrefs.GetInt("SubmitButton" + 3) > 0)
        {
            // Resuming re-shows the overlay and starts another CheckTime4.
            if (PlayerPrefs.GetInt("Minute4Processing") == 1)
            {
                StartCoroutine(CheckTime4());
                housesSelection[4].SetActive(true);
                print("Shift");
            }
            else
            {
                housesSelection[4].SetActive(false);
                System.DateTime DateTimes4 = System.DateTime.Now;
                int Minutes4 = (int)(DateTimes4.Ticks / TimeSpan.TicksPerMinute);

                // Counted taps raise coinDue4 and push "Minute4" to the next minute.
                if (tapCount4 < 50)
                {
                    coinDue4 = true;
                    tapCount4++;
                    int newMinutes = Minutes4 + 1;
                    print("Counting");
                    PlayerPrefs.SetInt("Minute4", newMinutes);
                }
                else if (tapCount4 >= 50)
                {
                    if (coinDue4 == true)
                    {
                        int newMinutes = Minutes4 + 1;
                        PlayerPrefs.SetInt("Minute4", newMinutes);
                        print("bool Checking");
                    }

                    print("Not Checking" + PlayerPrefs.GetInt("Minute4"));
                    print("Not Checking" + Minutes4);
                    if (PlayerPrefs.GetInt("Minute4") < Minutes4)
                    {
                        print("Not Checking");
                        tapCount4 = 0;
                    }
                    else
                    {
                        housesSelection[4].SetActive(true);
                        StartCoroutine(CheckTime4());
                        print("Shift");
                    }
                    print("Shift");
                }
                print("Shift");
                print("Not Checking" + PlayerPrefs.GetInt("Minute4"));
                print("Not Checking" + Minutes4);
            }
        }
        if (coinDue4 == true)
        {
            // Coin template index for slot 4: child 5 of "PanelUpper".
            int i = 5;
            GameObject coin = Instantiate(GameObject.Find("PanelUpper").transform.GetChild(i).gameObject, new Vector3(GameObject.Find("PanelUpper").transform.GetChild(i).position.x, GameObject.Find("PanelUpper").transform.GetChild(i).position.y, 0), Quaternion.identity);
            coin.transform.parent = GameObject.Find("PanelUpper").transform;
            coin.SetActive(true);
            UnicornEarnings unicornEarnings = new UnicornEarnings();
            unicornEarnings.YoutubeEarning = 1;
            UpdateYoutubeEarning();
            coinDue4 = false;
            print("Shift");
        }
        print("Not Checking" + PlayerPrefs.GetInt("Minute4"));
    }
    /// <summary>
    /// Polls slot 4 and resets tapCount4 only when released, not on every poll.
    /// </summary>
    IEnumerator CheckTime4()
    {
        yield return null;
        print("Not Checking" + PlayerPrefs.GetInt("Minute4"));
        while (true)
        {

            System.DateTime DateTimes4 = System.DateTime.Now;
            int Minutes4 = (int)(DateTimes4.Ticks / TimeSpan.TicksPerMinute);
            if (PlayerPrefs.GetInt("Minute4") < Minutes4)
            {
                tapCount4 = 0;
                PlayerPrefs.SetInt("Minute4Processing", 0);
                print("Minutes Complete Please Proceed");
                housesSelection[4].SetActive(false);
                break;
            }
            print("Checking");
            PlayerPrefs.SetInt("Minute4Processing", 1);
            yield return new WaitForSeconds(10f);
            print("Not Checking" + PlayerPrefs.GetInt("Minute4"));

        }
    }
    /// <summary>
    /// Slot 5: gated on "SubmitButton4", using "Minute5" keys, overlay housesSelection[5] and coin
    /// template child 6.
    /// </summary>
    public void ClickVideo5()
    {
        if (PlayerPrefs.GetInt("SubmitButton" + 4) > 0)
        {
            // Resuming re-shows the overlay and starts another CheckTime5.
            if (PlayerPrefs.GetInt("Minute5Processing") == 1)
            {
                StartCoroutine(CheckTime5());
                housesSelection[5].SetActive(true);
                print("Shift");
            }
            else
            {
                housesSelection[5].SetActive(false);
                System.DateTime DateTimes5 = System.DateTime.Now;
                int Minutes5 = (int)(DateTimes5.Ticks / TimeSpan.TicksPerMinute);

                if (tapCount5 < 50)
                {
                    coinDue5 = true;
                    tapCount5++;
                    int newMinutes = Minutes5 + 1;
                    print("Counting");
                    PlayerPrefs.SetInt("Minute5", newMinutes);
                }
                else if (tapCount5 >= 50)
                {
                    if (coinDue5 == true)
                    {
                        int newMinutes = Minutes5 + 1;
                        PlayerPrefs.SetInt("Minute5", newMinutes);
                        print("bool Checking");
                    }

                    print("Not Checking" + PlayerPrefs.GetInt("Minute5"));
                    print("Not Checking" + Minutes5);
                    // A tap after the stored minute resets the count without paying; otherwise the
                    // overlay is shown and CheckTime5 begins polling.
                    if (PlayerPrefs.GetInt("Minute5") < Minutes5)
                    {
                        print("Not Checking");
                        tapCount5 = 0;
                    }
                    else
                    {
                        housesSelection[5].SetActive(true);
                        StartCoroutine(CheckTime5());
                        print("Shift");
                    }
                    print("Shift");
                }
                print("Shift");
                print("Not Checking" + PlayerPrefs.GetInt("Minute5"));
                print("Not Checking" + Minutes5);
            }
        }
        if (coinDue5 == true)
        {
            // Coin template index for slot 5: child 6 of "PanelUpper".
            int i = 6;
            GameObject coin = Instantiate(GameObject.Find("PanelUpper").transform.GetChild(i).gameObject, new Vector3(GameObject.Find("PanelUpper").transform.GetChild(i).position.x, GameObject.Find("PanelUpper").transform.GetChild(i).position.y, 0), Quaternion.identity);
            coin.transform.parent = GameObject.Find("PanelUpper").transform;
            coin.SetActive(true);
            UnicornEarnings unicornEarnings = new UnicornEarnings();
            unicornEarnings.YoutubeEarning = 1;
            UpdateYoutubeEarning();
            coinDue5 = false;
            print("Shift");
        }
        print("Not Checking" + PlayerPrefs.GetInt("Minute5"));
    }
    /// <summary>
    /// Polls slot 5 every 10 seconds until "Minute5" is behind the clock.
    /// </summary>
    IEnumerator CheckTime5()
    {
        yield return null;
        print("Not Checking" + PlayerPrefs.GetInt("Minute5"));
        while (true)
        {
            System.DateTime DateTimes5 = System.DateTime.Now;
            int Minutes5 = (int)(DateTimes5.Ticks / TimeSpan.TicksPerMinute);
            if (PlayerPrefs.GetInt("Minute5") < Minutes5)
            {
                tapCount5 = 0;
                PlayerPrefs.SetInt("Minute5Processing", 0);
                print("Minutes Complete Please Proceed");
                housesSelection[5].SetActive(false);
                break;
            }
            print("Checking");
            PlayerPrefs.SetInt("Minute5Processing", 1);
            yield return new WaitForSeconds(10f);
            print("Not Checking" + PlayerPrefs.GetInt("Minute5"));
        }
    }
    /// <summary>
    /// Slot 6: gated on "SubmitButton5", using "Minute6" keys, overlay housesSelection[6] and coin
    /// template child 7.
    /// </summary>
    public void ClickVideo6()
    {
        if (PlayerPrefs.GetInt("SubmitButton" + 5) > 0)
        {
            // Resuming re-shows the overlay and starts another CheckTime6.
            if (PlayerPrefs.GetInt("Minute6Processing") == 1)
            {
                StartCoroutine(CheckTime6());
                housesSelection[6].SetActive(true);
                print("Shift");
            }
            else
            {
                housesSelection[6].SetActive(false);
                System.DateTime DateTimes6 = System.DateTime.Now;
                int Minutes6 = (int)(DateTimes6.Ticks / TimeSpan.TicksPerMinute);

                if (tapCount6 < 50)
                {
                    coinDue6 = true;
                    tapCount6++;
                    int newMinutes = Minutes6 + 1;
                    print("Counting");
                    PlayerPrefs.SetInt("Minute6", newMinutes);
                }
                else if (tapCount6 >= 50)
                {
                    if (coinDue6 == true)
                    {
                        int newMinutes = Minutes6 + 1;
                        PlayerPrefs.SetInt("Minute6", newMinutes);
                        print("bool Checking");
                    }
                    print("Not Checking" + PlayerPrefs.GetInt("Minute6"));
                    print("Not Checking" + Minutes6);
                    // A tap after the stored minute resets the count without paying; otherwise the
                    // overlay is shown and CheckTime6 begins polling.
                    if (PlayerPrefs.GetInt("Minute6") < Minutes6)
                    {
                        print("Not Checking");
                        tapCount6 = 0;
                    }
                    else
                    {
                        housesSelection[6].SetActive(true);
                        StartCoroutine(CheckTime6());
                        print("Shift");
                    }
                    print("Shift");
                }
                print("Shift");
                print("Not Checking" + PlayerPrefs.GetInt("Minute6"));
                print("Not Checking" + Minutes6);
            }
        }
        if (coinDue6 == true)
        {
            // Coin template index for slot 6: child 7 of "PanelUpper".
            int i = 7;
            GameObject coin = Instantiate(GameObject.Find("PanelUpper").transform.GetChild(i).gameObject, new Vector3(GameObject.Find("PanelUpper").transform.GetChild(i).position.x, GameObject.Find("PanelUpper").transform.GetChild(i).position.y, 0), Quaternion.identity);
            coin.transform.parent = GameObject.Find("PanelUpper").transform;
            coin.SetActive(true);
            UnicornEarnings unicornEarnings = new UnicornEarnings();
            unicornEarnings.YoutubeEarning = 1;
            UpdateYoutubeEarning();
            coinDue6 = false;
            print("Shift");
        }
        print("Not Checking" + PlayerPrefs.GetInt("Minute6"));
    }
    /// <summary>
    /// Polls slot 6 every 10 seconds until "Minute6" is behind the clock.
    /// </summary>
    IEnumerator CheckTime6()
    {
        yield return null;
        print("Not Checking" + PlayerPrefs.GetInt("Minute6"));
        while (true)
        {

            System.DateTime DateTimes6 = System.DateTime.Now;
            int Minutes6 = (int)(DateTimes6.Ticks / TimeSpan.TicksPerMinute);
            if (PlayerPrefs.GetInt("Minute6") < Minutes6)
            {
                tapCount6 = 0;
                PlayerPrefs.SetInt("Minute6Processing", 0);
                print("Minutes Complete Please Proceed");
                housesSelection[6].SetActive(false);
                break;
            }
            print("Checking");
            PlayerPrefs.SetInt("Minute6Processing", 1);
            yield return new WaitForSeconds(10f);
            print("Not Checking" + PlayerPrefs.GetInt("Minute6"));

        }
    }
    /// <summary>
    /// Slot 7: gated on "SubmitButton6", using "Minute7" keys, overlay housesSelection[7] and coin
    /// template child 8.
    /// </summary>
    public void ClickVideo7()
    {
        if (PlayerPrefs.GetInt("SubmitButton" + 6) > 0)
        {
            // Resuming re-shows the overlay and starts another CheckTime7.
            if (PlayerPrefs.GetInt("Minute7Processing") == 1)
            {
                StartCoroutine(CheckTime7());
                housesSelection[7].SetActive(true);
                print("Shift");
            }
            else
            {

                housesSelection[7].SetActive(false);
                System.DateTime DateTimes7 = System.DateTime.Now;
                int Minutes7 = (int)(DateTimes7.Ticks / TimeSpan.TicksPerMinute);

                if (tapCount7 < 50)
                {
                    coinDue7 = true;
                    tapCount7++;
                    int newMinutes = Minutes7 + 1;
                    print("Counting");
                    PlayerPrefs.SetInt("Minute7", newMinutes);
                }
                else if (tapCount7 >= 50)
                {
                    if (coinDue7 == true)
                    {
                        int newMinutes = Minutes7 + 1;
                        PlayerPrefs.SetInt("Minute7", newMinutes);
                        print("bool Checking");
                    }
                    print("Not Checking" + PlayerPrefs.GetInt("Minute7"));
                    print("Not Checking" + Minutes7);
                    // A tap after the stored minute resets the count without paying; otherwise the
                    // overlay is shown and CheckTime7 begins polling.
                    if (PlayerPrefs.GetInt("Minute7") < Minutes7)
                    {
                        print("Not Checking");
                        tapCount7 = 0;
                    }
                    else
                    {
                        housesSelection[7].SetActive(true);
                        StartCoroutine(CheckTime7());
                        print("Shift");
                    }
                    print("Shift");
                }
                print("Shift");
                print("Not Checking" + PlayerPrefs.GetInt("Minute7"));
                print("Not Checking" + Minutes7);
            }
        }
        if (coinDue7 == true)
        {
            // Coin template index for slot 7: child 8 of "PanelUpper".
            int i = 8;
            GameObject coin = Instantiate(GameObject.Find("PanelUpper").transform.GetChild(i).gameObject, new Vector3(GameObject.Find("PanelUpper").transform.GetChild(i).position.x, GameObject.Find("PanelUpper").transform.GetChild(i).position.y, 0), Quaternion.identity);
            coin.transform.parent = GameObject.Find("PanelUpper").transform;
            coin.SetActive(true);
            UnicornEarnings unicornEarnings = new UnicornEarnings();
            unicornEarnings.YoutubeEarning = 1;
            UpdateYoutubeEarning();
            coinDue7 = false;
            print("Shift");
        }
        print("Not Checking" + PlayerPrefs.GetInt("Minute7"));
    }
    /// <summary>
    /// Polls slot 7 every 10 seconds until "Minute7" is behind the clock.
    /// </summary>
    IEnumerator CheckTime7()
    {
        yield return null;
        print("Not Checking" + PlayerPrefs.GetInt("Minute7"));
        while (true)
        {
            System.DateTime DateTimes7 = System.DateTime.Now;
            int Minutes7 = (int)(DateTimes7.Ticks / TimeSpan.TicksPerMinute);
            if (PlayerPrefs.GetInt("Minute7") < Minutes7)
            {
                tapCount7 = 0;
                PlayerPrefs.SetInt("Minute7Processing", 0);
                print("Minutes Complete Please Proceed");
                housesSelection[7].SetActive(false);
                break;
            }
            print("Checking");
            PlayerPrefs.SetInt("Minute7Processing", 1);
            yield return new WaitForSeconds(10f);
            print("Not Checking" + PlayerPrefs.GetInt("Minute7"));
        }
    }
    /// <summary>
    /// Slot 8: gated on "SubmitButton7", using "Minute8" keys, overlay housesSelection[8] and coin
    /// template child 9.
    /// </summary>
    public void ClickVideo8()
    {
        if (PlayerPrefs.GetInt("SubmitButton" + 7) > 0)
        {
            // Resuming re-shows the overlay and starts another CheckTime8.
            if (PlayerPrefs.GetInt("Minute8Processing") == 1)
            {
                StartCoroutine(CheckTime8());
                housesSelection[8].SetActive(true);
                print("Shift");
            }
            else
            {
                housesSelection[8].SetActive(false);
                System.DateTime DateTimes8 = System.DateTime.Now;
                int Minutes8 = (int)(DateTimes8.Ticks / TimeSpan.TicksPerMinute);

                if (tapCount8 < 50)
                {
                    coinDue8 = true;
                    tapCount8++;
                    int newMinutes = Minutes8 + 1;
                    print("Counting");
                    PlayerPrefs.SetInt("Minute8", newMinutes);
                }
                else if (tapCount8 >= 50)
                {
                    if (coinDue8 == true)
                    {
                        int newMinutes = Minutes8 + 1;
                        PlayerPrefs.SetInt("Minute8", newMinutes);
                        print("bool Checking");
                    }

                    print("Not Checking" + PlayerPrefs.GetInt("Minute8"));
                    print("Not Checking" + Minutes8);
                    // A tap after the stored minute resets the count without paying; otherwise the
                    // overlay is shown and CheckTime8 begins polling.
                    if (PlayerPrefs.GetInt("Minute8") < Minutes8)
                    {
                        print("Not Checking");
                        tapCount8 = 0;
                    }
                    else
                    {
                        housesSelection[8].SetActive(true);
                        StartCoroutine(CheckTime8());
                        print("Shift");
                    }
                    print("Shift");
                }
                print("Shift");
                print("Not Checking" + PlayerPrefs.GetInt("Minute8"));
                print("Not Checking" + Minutes8);
            }
        }
        if (coinDue8 == true)
        {
            // Coin template index for slot 8: child 9 of "PanelUpper", so that panel needs at
            // least ten children.
            int i = 9;
            GameObject coin = Instantiate(GameObject.Find("PanelUpper").transform.GetChild(i).gameObject, new Vector3(GameObject.Find("PanelUpper").transform.GetChild(i).position.x, GameObject.Find("PanelUpper").transform.GetChild(i).position.y, 0), Quaternion.identity);
            coin.transform.parent = GameObject.Find("PanelUpper").transform;
            coin.SetActive(true);
            UnicornEarnings unicornEarnings = new UnicornEarnings();
            unicornEarnings.YoutubeEarning = 1;
            UpdateYoutubeEarning();
            coinDue8 = false;
            print("Shift");
        }
        print("Not Checking" + PlayerPrefs.GetInt("Minute8"));
    }
    /// <summary>
    /// Polls slot 8 every 10 seconds until "Minute8" is behind the clock.
    /// </summary>
    IEnumerator CheckTime8()
    {
        yield return null;
        print("Not Checking" + PlayerPrefs.GetInt("Minute8"));
        while (true)
        {
            System.DateTime DateTimes8 = System.DateTime.Now;
            int Minutes8 = (int)(DateTimes8.Ticks / TimeSpan.TicksPerMinute);
            if (PlayerPrefs.GetInt("Minute8") < Minutes8)
            {
                tapCount8 = 0;
                PlayerPrefs.SetInt("Minute8Processing", 0);
                print("Minutes Complete Please Proceed");
                housesSelection[8].SetActive(false);
                break;
            }
            print("Checking");
            PlayerPrefs.SetInt("Minute8Processing", 1);
            yield return new WaitForSeconds(10f);
            print("Not Checking" + PlayerPrefs.GetInt("Minute8"));
        }
    }
    /// <summary>
    /// Slot 9: gated on "SubmitButton8", using "Minute9" keys, overlay housesSelection[9] and coin
    /// template child 10.
    /// </summary>
    public void ClickVideo9()
    {
        if (PlayerPrefs.GetInt("SubmitButton" + 8) > 0)
        {
            // Resuming re-shows the overlay and starts another CheckTime9.
            if (PlayerPrefs.GetInt("Minute9Processing") == 1)
            {
                StartCoroutine(CheckTime9());
                housesSelection[9].SetActive(true);
                print("Shift");
            }
            else
            {
                housesSelection[9].SetActive(false);
                System.DateTime DateTimes9 = System.DateTime.Now;
                int Minutes9 = (int)(DateTimes9.Ticks / TimeSpan.TicksPerMinute);

                if (tapCount9 < 50)
                {
                    coinDue9 = true;
                    tapCount9++;
                    int newMinutes = Minutes9 + 1;
                    print("Counting");
                    PlayerPrefs.SetInt("Minute9", newMinutes);
                }
                else if (tapCount9 >= 50)
                {
                    if (coinDue8 == true)
                    {
                        int newMinutes = Minutes9 + 1;
                        PlayerPrefs.SetInt("Minute9", newMinutes);
                        print("bool Checking");
                    }
                    print("Not Checking" + PlayerPrefs.GetInt("Minute9"));
                    print("Not Checking" + Minutes9);
                    // A tap after the stored minute resets the count without paying; otherwise the
                    // overlay is shown and CheckTime9 begins polling.
                    if (PlayerPrefs.GetInt("Minute9") < Minutes9)
                    {
                        print("Not Checking");
                        tapCount9 = 0;
                    }
                    else
                    {
                        housesSelection[9].SetActive(true);
                        StartCoroutine(CheckTime9());
                        print("Shift");
                    }
                    print("Shift");
                }
                print("Shift");
                print("Not Checking" + PlayerPrefs.GetInt("Minute9"));
                print("Not Checking" + Minutes9);
            }
        }
        if (coinDue9 == true)
        {
            // Coin template index for slot 9: child 10 of "PanelUpper", so that panel needs at
            // least eleven children.
            int i = 10;
            GameObject coin = Instantiate(GameObject.Find("PanelUpper").transform.GetChild(i).gameObject, new Vector3(GameObject.Find("PanelUpper").transform.GetChild(i).position.x, GameObject.Find("PanelUpper").transform.GetChild(i).position.y, 0), Quaternion.identity);
            coin.transform.parent = GameObject.Find("PanelUpper").transform;
            coin.SetActive(true);
            UnicornEarnings unicornEarnings = new UnicornEarnings();
            unicornEarnings.YoutubeEarning = 1;
            UpdateYoutubeEarning();
            coinDue9 = false;
            print("Shift");
        }
        print("Not Checking" + PlayerPrefs.GetInt("Minute9"));
    }
    /// <summary>
    /// Polls slot 9 every 10 seconds until "Minute9" is behind the clock, then hides
    /// housesSelection[9].
    /// </summary>
    IEnumerator CheckTime9()
    {
        yield return null;
        print("Not Checking" + PlayerPrefs.GetInt("Minute9"));
        while (true)
        {
            System.DateTime DateTimes9 = System.DateTime.Now;
            int Minutes9 = (int)(DateTimes9.Ticks / TimeSpan.TicksPerMinute);
            if (PlayerPrefs.GetInt("Minute9") < Minutes9)
            {
                tapCount9 = 0;
                PlayerPrefs.SetInt("Minute9Processing", 0);
                print("Minutes Complete Please Proceed");
                housesSelection[9].SetActive(false);
                break;
            }
            print("Checking");
            PlayerPrefs.SetInt("Minute9Processing", 1);
            yield return new WaitForSeconds(10f);
            print("Not Checking" + PlayerPrefs.GetInt("Minute9"));
        }
    }
    public void ClickVideo10()
    {
    }
    /// <summary>
    /// Called from Start and after every payout. For example, if YoutubeEarning reports 7, the
    /// label reads "$7".
    /// </summary>
    void UpdateYoutubeEarning()
    {
        UnicornEarnings unicornEarnings = new UnicornEarnings();
        YoutubeEarningText.text = "$" + unicornEarnings.YoutubeEarning;
    }
    /// <summary>
    /// Reads the whole file and decodes it into a new Texture2D shown on obj's RawImage. LoadImage
    /// resizes the texture to the decoded image's own dimensions, so the screen-sized starting size
    /// is replaced. A file removed between the File.Exists check and this read makes ReadAllBytes
    /// throw.
    /// </summary>
    void WriteImageToDecorate(string path, Texture2D texture, GameObject obj)
    {
        byte[] dataByte = File.ReadAllBytes(path);
        Texture2D tex2d = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, true);
        tex2d.LoadImage(dataByte);
        obj.GetComponent<RawImage>().texture = tex2d;
    }

    /// <summary>
    /// LoadScene in single mode unloads this scene, which stops the running CheckTime coroutines.
    /// The persisted MinuteN and MinuteNProcessing keys carry the cooldowns into the next visit.
    /// The scene name must be in the build settings.
    /// </summary>
    public void LoadSelectionScene()
    {
        SceneManager.LoadScene("fu_mob_SelectionScene 2");
    }
    /// <summary>
    /// Same scene switch, to "RestaurantScene"; the running cooldown coroutines end with this scene
    /// as well.
    /// </summary>
    public void BackToRestaurnat()
    {
        SceneManager.LoadScene("RestaurantScene");
    }
}
