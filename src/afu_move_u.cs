/*
 * Animates a walking figure with DOTween. Start sets looping yoyo tweens on the feet, hand and
 * body and moves the object to move_point. Then move_next1 pauses the limbs and, on its first
 * call, swings the hand up and turns on the colliders of st1 to st5. move_next walks the figure
 * back to old_pos, picks its scale from move, and chains into move_next1 again, which from then on
 * shows body1. SpeedLagMethod restarts the foot loops with ever longer durations.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class afu_move_u : MonoBehaviour {

    public GameObject foot1, foot2, hand, body1, body3;

    public Vector3 move_point, old_pos, farward, comeback;

    public bool move_hand, move;
    public float time, Speed, SpeedLag;
    // Use this for initialization
    void Start()
    {

        body3.transform.DORotate(new Vector3(0, 0, 2), Speed,RotateMode.LocalAxisAdd).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
        foot1.transform.DOLocalMove(new Vector3(-0.46f, -2.63f, 0f), Speed, false).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
        foot2.transform.DOLocalMove(new Vector3(0.6f, -2.546f, 0f), Speed, false).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
        gameObject.transform.DOLocalMove(move_point,time,false).SetEase(Ease.OutSine).OnComplete(move_next1);
        hand.transform.DOLocalRotate(new Vector3(0f, 0f, -18.4f), Speed,RotateMode.Fast).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
        move = true;
        body1.SetActive(false);
		// Turns SpeedLag from an offset into a duration. With time 5 and SpeedLag 1, EmptyScale
		// scales over 4 s and finishes 1 s before the walk ends.
		SpeedLag = time - SpeedLag;
        GameObject.Find("EmptyScale").transform.DOScaleY(100f, SpeedLag).OnComplete(OnSpeedLagSet);
    }

    void OnSpeedLagSet()
    {
        print("SpeedLagSet");
    }
    /// <summary>
    /// Speed is a tween duration, so each step slows the feet. Starting from a Speed of 1, the
    /// loops run at 1.4, 2.2, 3.4 and then 5.0 s per leg.
    /// </summary>
    IEnumerator SpeedLagMethod()
    {

        Speed += 0.4f;
        // DOKill(true) stops the current foot loops before the new ones are made.
        foot1.transform.DOKill(true);
        foot2.transform.DOKill(true);
        foot1.transform.DOLocalMove(new Vector3(-0.46f, -2.63f, 0f), Speed, false).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
        foot2.transform.DOLocalMove(new Vector3(0.6f, -2.546f, 0f), Speed, false).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
        yield return new WaitForSeconds(1f);

        Speed += 0.8f;
        foot1.transform.DOLocalMove(new Vector3(-0.46f, -2.63f, 0f), Speed, false).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
        foot2.transform.DOLocalMove(new Vector3(0.6f, -2.546f, 0f), Speed, false).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
        yield return new WaitForSeconds(1f);

        Speed += 1.2f;
        foot1.transform.DOLocalMove(new Vector3(-0.46f, -2.63f, 0f), Speed, false).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
        foot2.transform.DOLocalMove(new Vector3(0.6f, -2.546f, 0f), Speed, false).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
        yield return new WaitForSeconds(1f);

        Speed += 1.6f;
        foot1.transform.DOLocalMove(new Vector3(-0.46f, -2.63f, 0f), Speed, false).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
        foot2.transform.DOLocalMove(new Vector3(0.6f, -2.546f, 0f), Speed, false).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);

    }

    public void move_next()
    {
        // When move is false, the figure swaps body1 for body3, takes the comeback scale and
        // starts a new hand swing, since move_next1 paused the old one.
        if (!move)
        {
            body1.SetActive(false);
            body3.SetActive(true);
            gameObject.transform.localScale = comeback;
            hand.transform.DOLocalRotate(new Vector3(0f, 0f, -18.4f), Speed, RotateMode.Fast).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
        }
        else
        {
            gameObject.transform.localScale = farward;
        }
        print("Move Back");
        gameObject.transform.DOLocalMove(old_pos, time).SetEase(Ease.Linear).OnComplete(move_next1);
        if (hand.transform.childCount > 0)
        {
            StartCoroutine("move_stick");
        }
    }

    IEnumerator move_stick()
    {
        // The two waits add up to time minus 0.1 s, so the handle's tk2dButton turns on just
        // before the return tween to old_pos ends.
        yield return new WaitForSeconds(time - 0.4f);
        GameObject.Find("stck").GetComponent<SpriteRenderer>().sortingOrder = 0;
        GameObject.Find("machine_stick").GetComponent<SpriteRenderer>().sortingOrder = 13;
        yield return new WaitForSeconds(0.3f);
        GameObject.Find("handle").GetComponent<tk2dButton>().enabled = true;
    }

    void move_next1()
    {
        // Pausing keeps the looping limb tweens alive, and move_next makes a new hand swing only
        // on its move-false path.
        foot1.transform.DOPause();

        foot2.transform.DOPause();
        hand.transform.DOPause();
        print("Move Next");
        // The move_hand flag makes the first call swing the hand and unlock st1 to st5. Later
        // calls only show body1.
        if (!move_hand)
        {
            hand.transform.DOLocalRotate(new Vector3(0f, 0f, 78.54f), Speed/2, RotateMode.Fast).SetEase(Ease.Linear).SetDelay(0.3f);
            move_hand = true;
            for (int i = 1; i < 6; i++)
            {
                GameObject.Find("st" + i).GetComponent<BoxCollider>().enabled = true;
            }
        }
        else
        {
            body1.SetActive(true);
        }
    }

    // Update is called once per frame
    void Update () {
	
	}
}
