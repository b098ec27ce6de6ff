using DG.Tweening;
using UnityEngine;

/// <summary>
/// A cone or wrap that, once InitiateObject allows it, is dragged onto the box between the BL and TR
/// children of bowlPostionParent. Released inside, it settles at toopupPos and sends nextToolEvent to
/// nextTool with itself; released elsewhere, it goes back to oldPos.
/// </summary>
public class DragTray : MonoBehaviour
{
    Vector3 offset;

    public Vector3 oldPos;
    public Vector3 toopupPos;
    public GameObject nextTool;
    public string nextToolEvent;
    public GameObject bowlPostionParent;

    [HideInInspector]
    public bool IsDragWork = false;

    private void OnMouseDown()
    {
        if (!IsDragWork) return;
        offset = gameObject.transform.position -
            Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
    }

    void OnMouseDrag()
    {
        if (!IsDragWork) return;
        Vector3 mousePoint = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0)) + offset;
        transform.position = new Vector3(mousePoint.x, mousePoint.y, transform.position.z);
    }

    void OnMouseUp()
    {
        if (!IsDragWork) return;
        Transform bowlBL = bowlPostionParent.transform.Find("BL");
        Transform bowlTR = bowlPostionParent.transform.Find("TR");
        // Strictly inside the box, as DragKnife tests it.
        if ((gameObject.transform.position.x > bowlBL.position.x) &&
            (gameObject.transform.position.y > bowlBL.position.y) &&
            (gameObject.transform.position.x < bowlTR.position.x) &&
            (gameObject.transform.position.y < bowlTR.position.y))
        {
            // Dragging stops until the next step calls InitiateObject again.
            IsDragWork = false;
            transform.DOLocalMove(toopupPos, .5f);
            nextTool.SendMessage(nextToolEvent, gameObject);
        }
        else
        {
            transform.DOLocalMove(oldPos, .5f);
        }
    }

    public void InitiateObject()
    {
        IsDragWork = true;
    }
}
