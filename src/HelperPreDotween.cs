/*
 * Slides a UI element 1000 units right or left almost instantly. After delay seconds it jumps back
 * to its anchored position in one 500-high arc over one second.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class HelperPreDotween : MonoBehaviour {

	public bool isMoveRight;
	private Vector3 originalPosObj;
	public float delay = 1;
	public float jumpForce = 10;
	private RectTransform originalPosObjRect;

	void Awake() 
	{
		originalPosObjRect = gameObject.GetComponent<RectTransform>();
	}

	void Start() 
	{
		if (isMoveRight)
		{
			gameObject.GetComponent<RectTransform>().DOAnchorPos(new Vector2(1000,0), 0.01f).SetRelative();
		}else{
			gameObject.GetComponent<RectTransform>().DOAnchorPos(new Vector2(-1000,0), 0.01f).SetRelative();
		}
		MoveFromToOrignalPos();
	}
		
	/// <summary>
	/// The target anchored position is read when this is called.
	/// </summary>
	public void MoveFromToOrignalPos() {		
		gameObject.GetComponent<RectTransform>()
		.DOJumpAnchorPos(originalPosObjRect.anchoredPosition, 500, 1,1).
		SetDelay(delay);
		
	}
}
