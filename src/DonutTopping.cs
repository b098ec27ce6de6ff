/*
 * Drives the topping stages of the donut scene. Choosing a cream swaps the donut's sprite, and
 * finishing the masking frees the cream from its mask and sends the tool away. Each press of the
 * next button moves through the UI panels. The last stage zooms the camera in, plays praise
 * effects and has the unicorn carry the donut off screen. The stages share the "next" button,
 * whose itemNumber is set to the stage that should follow.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class DonutTopping : MonoBehaviour
{
    [SerializeField]
    private Sprite[] DonutCream;

    [SerializeField ]
    private GameObject LineSetup;

    [SerializeField ]
    private GameObject ToppingSetupBtns;

    
    
    [SerializeField]
    private GameObject[] UiPannels;
        
    

    // Start is called before the first frame update
    void Start()
    {
       
    }

 void topstb()
    {
        ToppingSetupBtns.SetActive(true);
        GameObject.Find("next").GetComponent<tk2dButton>().enabled=true;
    }

    IEnumerator MaskingComplete()
    {
        yield return null;
       print("Masking Complete");
       ToppingSetupBtns.SetActive(true);
       // Clearing the mask interaction shows the whole cream sprite instead of only the part
       // revealed under the mask.
       GameObject.Find("DonutCream").GetComponent<SpriteRenderer>().maskInteraction=SpriteMaskInteraction.None;

    
       
GameObject.Find("ToolParent").GetComponent<DragDrop2D>().enabled=false;
GameObject.Find("ToolParent").transform.DOMoveX(12,1);

    
    }


    void SelectCreamForDonut(int Crm)
    {
        Debug.Log("CreamNUmber "+Crm);

        Destroy(GameObject.Find("Canvas").transform.GetChild(0).gameObject);

        // Crm counts from 1, so Crm = 1 picks DonutCream[0]; 0 or a value above the array length
        // is out of range.
        GameObject.Find("DonutCream").GetComponent<SpriteRenderer>().sprite=DonutCream[Crm-1];

        LineSetup.SetActive(true);
    }

void replayLevel()
{
   SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
}


    void MoveForward(int move)
    {
        // Each case disables the next button and writes the following stage into itemNumber: case
        // 1 writes 2, and cases 2 and 3 write 3. Any other value changes nothing but playing the
        // drop sound.
        switch(move)
{
    case 1:
    Destroy(GameObject.Find("replay"));
     GameObject.Find("next").GetComponent<tk2dButton>().enabled=false;
     GameObject.Find("next").GetComponent<tk2dButton>().itemNumber=2;
ToppingSetupBtns.SetActive(false);
    UiPannels[1].SetActive(true);
    GameObject.Find("DonutFinalMask").transform.GetChild(0).gameObject.SetActive(true);
    break;

    case 2:
     GameObject.Find("next").GetComponent<tk2dButton>().enabled=false;
     GameObject.Find("next").GetComponent<tk2dButton>().itemNumber=3;
    ToppingSetupBtns.SetActive(false);
    UiPannels[1].SetActive(false);
  
    UiPannels[2].SetActive(true);
    break;

    case 3:
    GameObject.Find("next").GetComponent<tk2dButton>().enabled=false;
     GameObject.Find("next").GetComponent<tk2dButton>().itemNumber=3;
    ToppingSetupBtns.SetActive(false);
   
    UiPannels[2].SetActive(false);

    StartCoroutine("ZoomCamera");
    break;

}
if(GameObject.Find("Items_Drop_S"))
{
        GameObject.Find("Items_Drop_S").GetComponent<AudioSource>().Play();
}


    }

    IEnumerator ZoomCamera()
    {
        GameObject.Find("wao so big").GetComponent<AudioSource>().Play();
        yield return null;
// Each pass lowers ZoomFactor by 0.001 and waits at least one frame, so zooming from 1.0 down to
// 0.75 takes about 250 steps.
while(GameObject.Find("tk2dCamera").GetComponent<tk2dCamera>().ZoomFactor >0.75f)
{
GameObject.Find("tk2dCamera").GetComponent<tk2dCamera>().ZoomFactor=GameObject.Find("tk2dCamera").GetComponent<tk2dCamera>().ZoomFactor-0.001f;
  yield return new WaitForSeconds(0.001f);
}


yield return new WaitForSeconds(1f);

   GameObject.Find("goodjob").GetComponent<AudioSource>().Play();

   GameObject.Find("StarsParticles (1)").GetComponent<ParticleSystem> ().Play();
   GameObject.Find("Unicorn").transform.DOMoveX(1.71f, 1.5f, false).SetEase(Ease.InOutBounce);
  
  GameObject.Find("Unicorn").transform.DORotate(new Vector3(0, 0, -19.36f), 0.5f).SetDelay(1.5f);


  yield return new WaitForSeconds(2);

   // Reparenting the donut under the unicorn makes it leave with the unicorn's move to x = 4.32.
   GameObject.Find("Donut").transform.parent=GameObject.Find("Unicorn").transform;
   GameObject.Find("Unicorn").transform.DOMoveX(4.32f, 1.5f, false).SetEase(Ease.InOutBounce);
   Destroy(GameObject.Find("RECCanvas"),2f);
   yield return new WaitForSeconds(2);
   GameObject.Find("DonutTopping").transform.GetChild(1).gameObject.SetActive(true);
}



    // Update is called once per frame
    void Update()
    {
        
    }
}
