/*
 * Shows and hides a hand sprite hint, fading its alpha in or out over 0.25 s. Click hints use a
 * pulsing scale (tween id 1), and swipe hints use a back-and-forth move (tween id 2).
 */
using UnityEngine;
using DG.Tweening;

public class HandHint : MonoBehaviour {

	public Vector3 swipeHandToPos;
	/// <summary>
	/// Local position captured in Start, which HideSwipeHint returns the hand to.
	/// </summary>
	private Vector3  oldPos;

	void Start ()
	{
		oldPos = gameObject.transform.localPosition;
	}

	public void ShowClickHint()
	{		
		DOTween.Pause(1);
		DOTween.Rewind(1);
		gameObject.GetComponent<SpriteRenderer>().DOColor(new Color(1,1,1,1),0.25f);
		
		// Relative yoyo loop: the scale grows by 0.1 on each axis and back, endlessly, until id 1
		// is paused.
		gameObject.transform.DOScale(new Vector3(0.1f,0.1f,0.1f), 0.25f).SetRelative().SetLoops(-1,LoopType.Yoyo).SetId(1);
	}

	public void HideClickHint()
	{
		gameObject.GetComponent<SpriteRenderer>().DOColor(new Color(1,1,1,0),0.25f);
		DOTween.Pause(1);
		
	}

	public void ShowSwipeHint()
	{	
		DOTween.Rewind(2);
		gameObject.GetComponent<SpriteRenderer>().DOColor(new Color(1,1,1,1),0.25f);
		
		// The looping move keeps id 2 so ShowSwipeHint can rewind it and HideSwipeHint pause it.
		gameObject.transform.DOLocalMove(swipeHandToPos,0.5f).SetLoops(-1,LoopType.Yoyo).SetId(2);
	}



	public void HideSwipeHint()
	{	
		gameObject.GetComponent<SpriteRenderer>().DOColor(new Color(1,1,1,0),0.25f).SetEase(Ease.Linear);
		DOTween.Pause(2);
		ResetPosition();
	}

	void ResetPosition()
	{
		gameObject.transform.DOLocalMove(oldPos,0.5f);
	}
}
