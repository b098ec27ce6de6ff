using UnityEngine;

/// <summary>
/// A click on this object's collider sends MethodName to TargetObject with this GameObject.
/// </summary>
public class ButtonClick : MonoBehaviour
{
    public GameObject TargetObject;
    public string MethodName = "OnClickCottonCandy";

    void OnMouseUpAsButton()
    {
        TargetObject.SendMessage(MethodName, gameObject);
    }
}
