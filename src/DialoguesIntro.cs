/*
 * Plays a timed intro: the unicorn idles, each line of Dialogues shows in the box, and then a
 * shutter closes and a fade panel darkens before the restaurant scene loads. Start runs as a
 * coroutine, and its waits hand over to the tween callbacks PlayNextScene1 and PlayNextScene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;


public class DialoguesIntro : MonoBehaviour
{
    // Start is called before the first frame update
    [SerializeField]
    private Text UnicornTextUi;

    [SerializeField]
    private string[] Dialogues;

    [SerializeField]
    private GameObject DialogueBox;


    IEnumerator Start()
    {
        GameObject.Find("Unicorn").SendMessage("PlayIdleAnim");
        DialogueBox.SetActive(false);
        yield return new WaitForSeconds(2);

        for (int i = 0; i < Dialogues.Length; i++)
        {
            DialogueBox.SetActive(true);
            UnicornTextUi.text = Dialogues[i];
            // Each line stays up for 4 seconds. With 3 lines the scene loads about 2 + 12 + 1 + 2
            // + 2.5 = 19.5 seconds after start. An empty array skips straight to the ending.
            yield return new WaitForSeconds(4);
            DialogueBox.SetActive(false);
            GameObject.Find("Unicorn").SendMessage("PlayWavingAnim");

        }

        yield return new WaitForSeconds(1);
        GameObject.Find("Unicorn").SendMessage("PlayYeahAnim");
        GameObject.Find("Shutter").transform.DOScaleY(0f, 2).OnComplete(PlayNextScene1);
    }

    void PlayNextScene1()
    {
           GameObject.Find("PanelFade").GetComponent<Image>().DOFade(1, 2).SetDelay(0.5f).OnComplete(PlayNextScene);
    }

    ///<summary>
    ///PLayNextScene
    ///</summary>
     void PlayNextScene() 
     {
         SceneManager.LoadScene("RestaurantScene");
     }
         
     
     
        
    
         
    
    
    // Update is called once per frame
    void Update()
    {
        
    }
}
