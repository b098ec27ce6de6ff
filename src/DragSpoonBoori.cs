/*
 * Drags the spoon with the pointer until it enters the rectangle between areaBL and areaTR. It
 * then tweens the spoon over 0.5 s to the tool-up local pose and stops following the pointer.
 */
using DG.Tweening;
using UnityEngine;

public class DragSpoonBoori : MonoBehaviour
{
    public GameObject areaBL,areaTR;
    public Vector3 toolUpPos,toolUpScale,toolUpRotation;
    

    private Vector3 mousePos;

    public bool isDrag=true;

    /// <summary>
    /// Depth from the camera, used as z when turning the pointer's screen point into a world point.
    /// </summary>
    float ZCorrection = 10;
    private void OnMouseDown()
    {
   
    }

    private void OnMouseDrag()
    {
        mousePos = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,ZCorrection));
        if(isDrag)
        {  // Once the spoon has snapped into its tool-up pose, the pointer no longer moves it.
           gameObject.transform.position = mousePos;
           // Strict world-space test: with areaBL at (0,0) and areaTR at (4,3), a spoon at (2,1)
           // snaps, and one at (0,1) does not.
           if(gameObject.transform.position.x>areaBL.transform.position.x)
            {
          if(gameObject.transform.position.y>areaBL.transform.position.y)
            {
              if(gameObject.transform.position.x<areaTR.transform.position.x)
            {
               if(gameObject.transform.position.y<areaTR.transform.position.y)
            {
                isDrag=false;
                 gameObject.transform.DOLocalMove(toolUpPos,0.5f);
                 gameObject.transform.DOLocalRotate(toolUpRotation,0.5f);
                 gameObject.transform.DOScale(toolUpScale,0.5f);
            }
            }
            }
            }
        }
    }
    void OnMouseUpAsButton()
    {
            }
}
