/*
 * Runs a cupcake-decorating scene as a sequence of UI panels, starting with the first panel after
 * a 2 second wait. Picking a liner shows its sprite and the button column, and next(n) swaps to
 * the following panel and sets the next button's itemNumber to the following step. Picking a cream
 * plays the piping-bag path and slides a mask for 8 seconds, and OnCompleteCream turns the next
 * button back on when it ends. Step 4 reveals the plate piece by piece, zooms the camera, and has
 * the unicorn carry the plate off before the final thumbnail shows. Every object is found by name
 * on each use, so the scene must hold active objects with exactly these names.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class CupcakeTopping : MonoBehaviour
{
    [SerializeField]
    private GameObject[] UiPannels;

    [SerializeField]
    private Sprite[] LinerSprites;

    [SerializeField]
    private GameObject BtnsCol;

    [SerializeField]
    private Sprite[] cupcakeTopping;

    [SerializeField]
    private Sprite[] ChocoTop;

    [SerializeField]
    private Sprite[] SprTop;
    // Start is called before the first frame update
    IEnumerator Start()
    {
        yield return new WaitForSeconds(2);
        UiPannels[0].SetActive(true);
    }

    public void CupcakeLiner(int liner)
    {
        GameObject.Find("Liner").GetComponent<SpriteRenderer>().enabled = true;
        // liner starts at 1, so liner 1 selects LinerSprites[0] and 0 would fall outside the
        // array.
        GameObject.Find("Liner").GetComponent<SpriteRenderer>().sprite = LinerSprites[liner - 1];
        // A zero-length fade to 0 hides the sprite at once, so the next line fades it in over 1
        // second after a 0.2 second delay.
        GameObject.Find("Liner").GetComponent<SpriteRenderer>().DOFade(0f, 0);
        GameObject.Find("Liner").GetComponent<SpriteRenderer>().DOFade(1, 1).SetDelay(0.2f);
        BtnsCol.SetActive(true);
        GameObject.Find("StarsParticles").GetComponent<ParticleSystem>().Play();
    }
    
    void replay()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    public void next(int n)
    {
        switch (n)
        {
            case 1:
                // The next button stays off here until OnCompleteCream turns it on once the cream
                // has finished.
                GameObject.Find("next").GetComponent<tk2dButton>().enabled = false;
                GameObject.Find("next").GetComponent<tk2dButton>().itemNumber = 2;
                BtnsCol.SetActive(false);
                UiPannels[0].SetActive(false);
                UiPannels[1].SetActive(true);
                GameObject.Find("Piping-Bag").GetComponent<SpriteRenderer>().DOFade(1, 1);
                break;
            case 2:
                UiPannels[1].SetActive(false);
                UiPannels[2].SetActive(true);
               GameObject.Find("Piping-Bag").transform.DOMoveY(18, 2);
                GameObject.Find("next").GetComponent<tk2dButton>().itemNumber = 3;
                BtnsCol.SetActive(false);
                break;
            case 3:
                UiPannels[2].SetActive(false);
                UiPannels[3].SetActive(true);
                GameObject.Find("next").GetComponent<tk2dButton>().itemNumber = 4;
                BtnsCol.SetActive(false);
                break;
            case 4:
                StartCoroutine(PlateOn());
                UiPannels[3].SetActive(false);
                GameObject.Find("next").GetComponent<tk2dButton>().enabled = false;
                GameObject.Find("next").GetComponent<tk2dButton>().itemNumber = 5;
                BtnsCol.SetActive(false);
                break;
        }

    }

    IEnumerator PlateOn()
    {
        GameObject.Find("PlateFinal").GetComponent<SpriteRenderer>().enabled = true;
        yield return null;
        // Each child turns on 0.15 seconds after the previous one, so 4 children take 0.6 seconds,
        // plus 0.5 more before the zoom starts.
        for(int i=0; i< GameObject.Find("PlateFinal").transform.childCount;i++)
        {
            GameObject.Find("PlateFinal").transform.GetChild(i).gameObject.SetActive(true);
            yield return new WaitForSeconds(0.15f);
        }
        yield return new WaitForSeconds(0.5f);
        StartCoroutine(ZoomCamera());
    }

    public void CreamTopping(int cream)
    {
        // Rewinding before playing restarts the piping path from its beginning on every pick,
        // including a repeated one.
        GameObject.Find("Piping-Bag").GetComponent<DOTweenPath>().DORewind();
        GameObject.Find("Piping-Bag").GetComponent<DOTweenPath>().DOPlay();
       // OnCompleteCream runs only when the mask reaches y 6, 8 seconds later.
       GameObject.Find("New Sprite Mask").transform.DOMoveY(6, 8).OnComplete(OnCompleteCream);
        // cream starts at 1, so 1 selects cupcakeTopping[0].
        GameObject.Find("Donut").GetComponent<SpriteRenderer>().sprite = cupcakeTopping[cream - 1];
        UiPannels[1].SetActive(false);
        GameObject.Find("StarsParticles").GetComponent<ParticleSystem>().Play();
    }

    void OnCompleteCream()
    {
        BtnsCol.SetActive(true);
        GameObject.Find("next").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("StarsParticles").GetComponent<ParticleSystem>().Play();
        // A second mask is enabled and the donut ignores masks from here on, so the whole topping
        // shows whatever the moving mask covers.
        GameObject.Find("New Sprite Maskaa").GetComponent<SpriteMask>().enabled = true;
       GameObject.Find("Donut").GetComponent<SpriteRenderer>().maskInteraction = SpriteMaskInteraction.None;
    }

    public void ChocoTopping(int choco)
    {
    }

    private void topstb()
    {
        BtnsCol.SetActive(true);
        // Find returns null when no active object is named replay, and the check skips the destroy
        // in that case.
        if (GameObject.Find("replay"))
        {
            Destroy(GameObject.Find("replay"));
        }
        GameObject.Find("next").GetComponent<tk2dButton>().enabled = true;
    }

    IEnumerator ZoomCamera()
    {
        GameObject.Find("wao so big").GetComponent<AudioSource>().Play();
        // The shadow is attached to the plate so it moves along when the plate is later attached
        // to the unicorn.
        GameObject.Find("Shadow (1)").transform.parent = GameObject.Find("PlateFinal").transform;

        yield return null;
        // Each step lowers the zoom by 0.001, and a wait shorter than a frame still lasts at least
        // one frame. Dropping the zoom by 0.25 therefore takes 250 frames or more.
        while(GameObject.Find("tk2dCamera").GetComponent<tk2dCamera>().ZoomFactor > 0.75f)
        {
            GameObject.Find("tk2dCamera").GetComponent<tk2dCamera>().ZoomFactor = GameObject.Find("tk2dCamera").GetComponent<tk2dCamera>().ZoomFactor - 0.001f;
            yield return new WaitForSeconds(0.002f);
        }
        yield return new WaitForSeconds(1);
        GameObject.Find("goodjob").GetComponent<AudioSource>().Play();
        GameObject.Find("StarsParticles (1)").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Unicorn").transform.DOMoveX(1.48f, 1.5f).SetEase(Ease.InOutBounce);
        GameObject.Find("Unicorn").transform.DORotate(new Vector3(0, 0, -19.36f), 0.5f).SetDelay(1.5f);
        yield return new WaitForSeconds(2);
        // The plate becomes a child of the unicorn only after its first move and tilt, so the
        // second move to x 4.32 carries the plate away.
        GameObject.Find("PlateFinal").transform.parent = GameObject.Find("Unicorn").transform;
        GameObject.Find("Unicorn").transform.DOMoveX(4.32f, 1.5f).SetEase(Ease.InOutBounce);
        // The destroy is delayed 2 seconds, the same time the thumbnail waits before it appears.
        Destroy(GameObject.Find("RECCanvas"), 2);
        yield return new WaitForSeconds(2);
        GameObject.Find("FinalThumbnail").transform.GetChild(0).gameObject.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
