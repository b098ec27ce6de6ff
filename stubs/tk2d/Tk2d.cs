// Stand-in for the 2D Toolkit's button and camera components, written for this project from the game's
// calls: a button reacts to the engine's mouse events on its collider; the camera only keeps its zoom.
using UnityEngine;

/// <summary>A press sends ActionDown to targetObject; a click sends messageName with itemNumber.</summary>
[RequireComponent(typeof(BoxCollider))]
public class tk2dButton : MonoBehaviour
{
    public GameObject targetObject;
    public string messageName = "";
    public string ActionDown = "";
    public int itemNumber;

    void OnMouseDown()
    {
        if (targetObject != null && ActionDown != "") targetObject.SendMessage(ActionDown);
    }

    void OnMouseUpAsButton()
    {
        if (targetObject != null && messageName != "") targetObject.SendMessage(messageName, itemNumber);
    }
}

/// <summary>A click sends messageName to targetObject with the button's own GameObject.</summary>
[RequireComponent(typeof(BoxCollider))]
public class tk2dButtonBeldato : MonoBehaviour
{
    public GameObject targetObject;
    public string messageName = "";

    void OnMouseUpAsButton()
    {
        if (targetObject != null && messageName != "") targetObject.SendMessage(messageName, gameObject);
    }
}

public class tk2dCamera : MonoBehaviour
{
    public float ZoomFactor = 1;
}

public class tk2dSpriteCollectionData : MonoBehaviour { }
