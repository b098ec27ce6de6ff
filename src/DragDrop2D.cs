using UnityEngine;

/// <summary>
/// The object follows the pointer while it is dragged, keeping where it was grabbed and its depth.
/// </summary>
public class DragDrop2D : MonoBehaviour
{
    Vector3 offset;

    void OnMouseDown()
    {
        offset = transform.position - Camera.main.ScreenToWorldPoint(Input.mousePosition);
    }

    void OnMouseDrag()
    {
        Vector3 mousePoint = Camera.main.ScreenToWorldPoint(Input.mousePosition) + offset;
        transform.position = new Vector3(mousePoint.x, mousePoint.y, transform.position.z);
    }
}
