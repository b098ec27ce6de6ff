/*
 * Lets the player drag this object with the mouse while IsDragWork is set, keeping it on a fixed z
 * plane. While it sits inside the rectangle between the area's BL and TR children, the target's
 * Animator runs and gets the trigger; outside it, or on release, the Animator freezes at speed 0
 * and the object tweens back to oldPos. InitiateObject starts the pulsing hint and enables
 * dragging, and the press handler stops the hint.
 */
using DG.Tweening;
using UnityEngine;


public class DragKnife : MonoBehaviour
{
    Vector3 screenPoint;
    Vector3 offset;

    Transform bowlBL;
    Transform bowlBR;
    Transform bowlTR;
    Transform bowlTL;

    public Vector3 oldPos;
    public GameObject area;
    public GameObject targetMaterial;
    public bool isInstantiate;
    public string triggerName;

    [HideInInspector]
    public bool IsDragWork = false;

    public string[] clipNames;
    public ParticleSystem particles;
    public AudioClip audioClip;

    public delegate void InitDelegate();
    public InitDelegate initDelegate;

    public event System.Action ActionDownEvent;
    public event System.Action ActionMoveEvent;
    public event System.Action ActionUpEvent;

    private void Awake()
    {
        // Corners are found by child name under area, so area must be assigned before Awake.
        bowlBL = area.transform.Find("BL");
        bowlBR = area.transform.Find("BR");
        bowlTR = area.transform.Find("TR");
        bowlTL = area.transform.Find("TL");
    }
    void Start()
    {
        if (isInstantiate)
        {
            InitiateObject();
        }

    }

    private void OnMouseDown()
    {
        if (!IsDragWork) return;
        // Keeping the gap between object and pointer stops the object jumping onto the cursor when
        // dragging starts.
        offset = gameObject.transform.position -
            Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));

        Cursor.visible = true;
        ActionDownEvent?.Invoke();
        DeActivateTheHint();


    }

    void OnMouseDrag()
    {
        if (!IsDragWork) return;
        if (IsDragWork)
        {
            Vector3 nextScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
            Vector3 mousePoint = Camera.main.ScreenToWorldPoint(nextScreenPoint) + offset;
            Vector3 newPos = new Vector3(mousePoint.x, mousePoint.y, 15);
            transform.position = newPos;
            ActionMoveEvent?.Invoke();

            // This is a strict bounds test: with BL at (0,0) and TR at (4,3), a position of (2,1)
            // plays the animation, while (4,1) freezes it. The trigger is set again on every drag
            // frame inside.
            if ((gameObject.transform.position.x > bowlBL.transform.position.x) &&
                                (gameObject.transform.position.y > bowlBL.transform.position.y) &&
                                (gameObject.transform.position.x < bowlTR.transform.position.x) &&
                                (gameObject.transform.position.y < bowlTR.transform.position.y))
            {
                if (!string.IsNullOrEmpty(triggerName))
                {
                    targetMaterial.GetComponent<Animator>().speed = 1;
                    targetMaterial.GetComponent<Animator>().SetTrigger(triggerName);

                }

            }
            else
            {
                // Speed 0 holds the animation on its current frame rather than resetting it.
                targetMaterial.GetComponent<Animator>().speed = 0;
            }


        }

    }

    void OnMouseUp()
    {
        if (!IsDragWork) return;
        Cursor.visible = true;
        targetMaterial.GetComponent<Animator>().speed = 0;
        DeActivateTheHint();
        // The move is in local space, so oldPos is relative to the parent.
        transform.DOLocalMove(oldPos, .5f);
    }

    void ActivateTheHint()
    {
        // The hint loops forever and is tagged with id 1, which is how DeActivateTheHint finds it.
        transform.DOPunchScale(new Vector3(0.1f, 0.1f, 0.1f), .5f).SetLoops(-1, LoopType.Yoyo)
            .SetId(1).SetEase(Ease.Linear).SetRelative();
    }

    void DeActivateTheHint()
    {
        // This pauses every tween with id 1, then eases the scale back to one.
        DOTween.Pause(1);
        transform.DOScale(Vector3.one, .25f);
    }

    public void InitiateObject()
    {
        ActivateTheHint();
        IsDragWork = true;
        initDelegate?.Invoke();
    }
    public float GetAnimLenghtTime(GameObject animator, string clipName)
    {
        float time = 0;
        Animator ac = animator.GetComponent<Animator>();
        AnimationClip[] clips = ac.runtimeAnimatorController.animationClips;
        foreach (AnimationClip clip in clips)
        {
            // If several clips share the name, the last one's length wins; with no match the
            // result is 0.
            if (clip.name.Equals(clipName))
            {
                time = clip.length;
            }
        }
        return time;
    }
}
