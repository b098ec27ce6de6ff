/*
 * Stamps mask prefabs where the player touches a 2D scene, counts the stamps toward a target, and
 * then hands control to another object. Update reads the mouse each frame and picks a branch by
 * type. Eating stamps once per click on a collider named EatingParent. Peeling stamps on each held
 * frame in which the cursor has moved over any collider. PeelingTool stamps at a tool's position.
 * Eating and Peeling share maskingCount; when it equals totalMask, MaskingCompleted sets the
 * completed flag and messages nextTool.
 */
using UnityEngine;

public class CreateEatingMasks : MonoBehaviour
{
    /// <summary>
    /// mask is the prefab copied for each stamp, and every copy is reparented under maskParent.
    /// </summary>
    public GameObject mask, maskParent, hint;
    public AudioClip efxSounds;
    /// <summary>
    /// Starts at the origin, so a first stamp whose world point is exactly the origin is skipped.
    /// </summary>
    Vector3 previousMousePosition = Vector3.zero;
    Vector3 currentMousePosition;
    int maskingCount;
    /// <summary>
    /// This is the target count: with totalMask 3, the third counted stamp completes the level. A
    /// value of 0 or less is never matched, because the count is already 1 after the first stamp.
    /// </summary>
    public int totalMask;
    public GameObject tool;
    public LayerMask layerMask;
    public Type type;
    bool isLevelCompleted;
    public GameObject nextTool;
    public string nextToolEvent;
    public enum Type
    {
        None,
        Eating,
        Peeling,
        PeelingTool
    }


    void Update()
    {
        // isLevelCompleted is set by MaskingCompleted, so input stops once the total is reached.
        if (!isLevelCompleted)
        {
            if (type == Type.Eating)
            {
                if (Input.GetMouseButtonDown(0))
                {
                    // Eating reacts only on the frame the button goes down, so holding and
                    // dragging stamps nothing further.
                    currentMousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                    if (currentMousePosition != previousMousePosition)
                    {
                        // A zero direction turns the raycast into a point test of whatever 2D
                        // collider lies under the cursor.
                        RaycastHit2D hit = Physics2D.Raycast(currentMousePosition, Vector2.zero);
                        if (hit.collider != null)
                        {
                            if(hit.collider.name == "EatingParent")
                            {
                                var currentPosition = new Vector3(hit.point.x, hit.point.y, 0);
                                if (efxSounds)
                                    SoundManager.instance.PlaySingle(efxSounds);
                                GameObject maskObject = Instantiate(mask, currentPosition, Quaternion.identity);
                                maskingCount++;
                                Debug.Log(maskingCount);
                                maskObject.transform.SetParent(maskParent.transform);
                                // Completion fires once; MaskingCompleted then stops all input.
                                if (maskingCount == totalMask)
                                {
                                    Debug.Log("Masking Complted");
                                    MaskingCompleted();
                                }
                            }
                        }
                    }

                    // This is updated on every click, even one that hit nothing, so a repeated
                    // click at the same world point is ignored.
                    previousMousePosition = currentMousePosition;
                }
            }
            else if (type == Type.Peeling)
            {
                // While the button is held, a mask is stamped on each frame the cursor has moved
                // and lies over any collider, not only EatingParent.
                if (Input.GetMouseButton(0))
                {
                    currentMousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                    if (currentMousePosition != previousMousePosition)
                    {
                        RaycastHit2D hit = Physics2D.Raycast(currentMousePosition, Vector2.zero);

                        if (hit != null && hit.collider != null)
                        {
                            var currentPosition = new Vector3(hit.point.x, hit.point.y, 0);
                            if (efxSounds)
                                SoundManager.instance.PlaySingle(efxSounds);
                            if (hint)
                            {
                                hint.GetComponent<HandHint>().HideSwipeHint();
                            }
                            GameObject maskObject = Instantiate(mask, currentPosition, Quaternion.identity);
                            maskingCount++;
                            maskObject.transform.SetParent(maskParent.transform);
                            if (maskingCount == totalMask)
                            {
                                Debug.Log("Masking Complted");
                                MaskingCompleted();
                            }
                        }
                    }

                    previousMousePosition = currentMousePosition;
                }
            }
            else if (type == Type.PeelingTool)
            {
                if (Input.GetMouseButton(0))
                {
                    currentMousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);

                    if (currentMousePosition != previousMousePosition)
                    {
                        // Casts from the tool's own position rather than the cursor; cursor
                        // movement only decides when to test. The tool is then snapped to the hit
                        // point with z set to 0.
                        RaycastHit2D hit = Physics2D.Raycast(tool.transform.position, Vector2.zero);

                        if (hit != null && hit.collider != null)
                        {
                            var currentPosition = new Vector3(hit.point.x, hit.point.y, 0);
                            tool.transform.position = currentPosition;

                            if (efxSounds)
                                SoundManager.instance.PlayMusicInDrag(efxSounds);

                            if (hint)
                            {
                                hint.GetComponent<HandHint>().HideSwipeHint();
                            }
                            // This branch never increments maskingCount, so it never reaches
                            // MaskingCompleted by itself.
                            GameObject maskObject = Instantiate(mask, currentPosition, Quaternion.identity);
                            maskObject.transform.SetParent(maskParent.transform);

                        }
                    }

                }
                if (Input.GetMouseButtonUp(0))
                {
                    SoundManager.instance.StopPlaySingle();
                }
            }
        }
    }

    /// <summary>
    /// Resets the count and marks the level completed, so no more masks are stamped, then notifies
    /// the next tool by message name.
    /// </summary>
    public void MaskingCompleted()
    {
        maskingCount = 0;
        isLevelCompleted = true;
        if (nextTool != null)
        {
            // SendMessage calls every method named nextToolEvent on nextTool's components; with
            // the default options, Unity logs an error if no component has one.
            nextTool.SendMessage(nextToolEvent);
        }
        // Hide Hint
        if (type == Type.Eating)
        {
            // Only the Eating type deactivates hint here, and there is no null check, so hint must
            // be assigned for that type.
            hint.SetActive(false);
        }
    }
}
