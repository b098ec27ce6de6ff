/*
 * Offsets a sprite 50 local units in the chosen direction almost instantly, then after delay
 * seconds moves it back over time seconds. With Direction.empty no offset is applied.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class HelperPreDotweenSprites : MonoBehaviour {
	
	public enum Direction {right,left,up,down,empty};
	public Direction direction = Direction.empty;
	private Vector3 originalPosObj;
	public float delay = 1;
	public float time = 1;
	public float jumpForce = 10;
	/// <summary>
	/// Holds this object's own Transform, so its localPosition is the spot to return to.
	/// </summary>
	private Transform  originalPosObjRect;
	
	void Awake() 
	{
		originalPosObjRect = gameObject.GetComponent<Transform>();
	}

	void Start() 
	{
		if (direction == Direction.right)
		{
			gameObject.GetComponent<Transform>().DOLocalMove(new Vector2(50,0), 0.01f).SetRelative();
		}else if(direction == Direction.up){
			gameObject.GetComponent<Transform>().DOLocalMove(new Vector2(0,50), 0.01f).SetRelative();
		}else if(direction == Direction.down){
			gameObject.GetComponent<Transform>().DOLocalMove(new Vector2(0,-50), 0.01f).SetRelative();
		}else if(direction == Direction.left){
			gameObject.GetComponent<Transform>().DOLocalMove(new Vector2(-50,0), 0.01f).SetRelative();
		}
		MoveFromToOrignalPos();
	}
		
	public void MoveFromToOrignalPos() {		
		// The end point is taken from localPosition at the moment of this call, which Start makes
		// right after starting the offset tween.
		gameObject.transform.DOLocalMove(originalPosObjRect.transform.localPosition, time)
		.SetDelay(delay);
	}
}
