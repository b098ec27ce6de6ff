/*
 * Maps the A, S, D, F and G keys to five public methods, each setting one named trigger on this
 * object's Animator; other scripts or UI events can call the same methods directly.
 */
using UnityEngine;

public class FatUnicornAnimManager : MonoBehaviour
{

    // idleAnim
    // wavingAnim
    // yeahAnim
    // takeAwayAnim
    // walkingAnim
    private string[] triggerList = { "idleAnim" , "wavingAnim", "yeahAnim", "takeAwayAnim", "walkingAnim" };

    private void Start()
    {
        
    }

    void Update()
    {

        // Only one key is handled per frame: if several are pressed together, the first in this
        // A-to-G order wins.
        if (Input.GetKeyDown(KeyCode.A))
        {
            PlayIdleAnim();
        }
        else if (Input.GetKeyDown(KeyCode.S))
        {
            PlayWavingAnim();
        }
        else if (Input.GetKeyDown(KeyCode.D))
        {
            PlayYeahAnim();
        }
        else if (Input.GetKeyDown(KeyCode.F))
        {
            PlayTakeAwayAnim();
        }
        else if (Input.GetKeyDown(KeyCode.G))
        {
            PlayWalkingAnim();
        }
    }

    public void PlayIdleAnim()
    {
        // The method picks its trigger by array position, so reordering triggerList changes which
        // animation fires; the Animator needs a trigger of that exact name.
        gameObject.GetComponent<Animator>().SetTrigger(triggerList[0]);
        Debug.Log("PlayIdleAnim");
    }

    public void PlayWavingAnim()
    {
        gameObject.GetComponent<Animator>().SetTrigger(triggerList[1]);
        Debug.Log("PlayWavingAnim");
    }

    public void PlayYeahAnim()
    {
        gameObject.GetComponent<Animator>().SetTrigger(triggerList[2]);
    }

    public void PlayTakeAwayAnim()
    {
        gameObject.GetComponent<Animator>().SetTrigger(triggerList[3]);
    }

    public void PlayWalkingAnim()
    {
        gameObject.GetComponent<Animator>().SetTrigger(triggerList[4]);
    }
}
