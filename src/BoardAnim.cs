using UnityEngine;
using DG.Tweening;
public class BoardAnim : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Loops forever, yoyoing a relative 2-degree Z turn each second to sway.
        gameObject.transform.GetComponent<RectTransform>().DORotate(new Vector3(0, 0, 2), 1, RotateMode.Fast).SetRelative().SetLoops(-1, LoopType.Yoyo).SetEase(Ease.Linear);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
