/*
 * Fires the Animator's frogAnim trigger over and over, waiting a new random zero to five seconds
 * before each one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FrogController : MonoBehaviour
{
    void Start()
    {
        SetDelayToPlayFrogAnim();
    }

    public void SetDelayToPlayFrogAnim()
    {
        float delay = Random.Range(0.0f, 5.0f);
        Debug.Log(delay);
        StartCoroutine(Co_SetDelayToPlayFrogAnim(delay));
       
    }

    IEnumerator Co_SetDelayToPlayFrogAnim(float timeToWait)
    {
        yield return new WaitForSeconds(timeToWait);
        gameObject.GetComponent<Animator>().SetTrigger("frogAnim");
        // Starts the next random wait, so the cycle continues until the object is deactivated or
        // destroyed.
        SetDelayToPlayFrogAnim();
    }
}
