/*
 * Plays a drinking animation while the pointer is held on this collider. A press within 12 world
 * units of the origin on both axes tweens Drinkables to y -4.72 over 5 seconds and Tail's rotation
 * to zero over 2 seconds, and starts DrinkSound unless it is already playing.
 */
using DG.Tweening;
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class EatScript1: MonoBehaviour
{
    private Vector3 screenPoint;
    private Vector3 offset;

    bool firsttime;

    public event System.Action ActionDownEvent;

    public event System.Action ActionMoveEvent;

    public event System.Action ActionUpEvent;
    void Start()
    {
        firsttime = false;
    }

    void OnMouseDown()
    {
        offset = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, 
            Input.mousePosition.y, screenPoint.z));

        if (offset.x < 12 && offset.x > -12 && offset.y < 12 && offset.y > -12)
        {
            Debug.Log("Started Eating");


            GameObject.Find("Drinkables").transform.DOMoveY(-4.72f, 5);
            GameObject.Find("Tail").transform.DORotate(new Vector3(0, 0, 0), 2);

            if (!GameObject.Find("DrinkSound").GetComponent<AudioSource>().isPlaying)
            {
                GameObject.Find("DrinkSound").GetComponent<AudioSource>().Play();
            }
        }




        Cursor.visible = false;
        if (ActionDownEvent != null)
            ActionDownEvent();
    }

    void OnMouseUp()
    {
        // Release pauses both tweens, and the next press builds new ones from the paused spot, so
        // the remaining travel takes the full 5 seconds again.
        GameObject.Find("Drinkables").transform.DOPause();
        GameObject.Find("Tail").transform.DOPause();


        Debug.Log("Mouse Up");
        if (ActionUpEvent != null)
            ActionUpEvent();
    }
}
