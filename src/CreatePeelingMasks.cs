/*
 * Stamps mask prefabs along the pointer's drag path, or at a dragged tool's position, and counts
 * only the Peeling stamps toward totalMask. In Peeling mode, each held frame in which the cursor
 * has moved raycasts at the cursor and skips hits on earlier stamps. It keeps stamping new masks
 * until MaskingCompleted sets the completed flag and messages nextTool. PeelingTool stamps at the
 * tool without counting. ResetPeeling destroys the stamps and clears the count and the flag so
 * peeling can run again.
 */
using UnityEngine;

public class CreatePeelingMasks : MonoBehaviour
{
    public GameObject mask;
    public GameObject maskParent, handHint;
    public AudioClip efxSounds;
    Vector3 previousMousePosition = Vector3.zero;
    Vector3 currentMousePosition;
    int maskingCount;
    public int totalMask;
    public GameObject tool;
    public Type type;
    bool isLevelCompleted;
    public GameObject nextTool;
    public string nextToolEvent;
    public enum Type
    {
        None,
        Peeling,
        PeelingTool
    }

    /// <summary>
    /// Peeling stamps only until the level is completed; ResetPeeling starts it over.
    /// </summary>
    void Update()
    {
        if (type == Type.Peeling)
        {
            // The completed check applies only to this branch; PeelingTool keeps stamping after
            // completion.
            if (Input.GetMouseButton(0) && !isLevelCompleted)
            {
                currentMousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                if (currentMousePosition != previousMousePosition)
                {
                    RaycastHit2D hit = Physics2D.Raycast(currentMousePosition, Vector2.zero);

                    if (hit != null && hit.collider != null)
                    {
                        Debug.Log(hit.collider.name);
                        
                        // Instantiated copies get the "(Clone)" suffix on the prefab name; this
                        // stops masks stacking and inflating the count.
                        if (hit.collider.name.Equals(mask.name + "(Clone)"))
                        {
                            // Returning leaves Update entirely, so previousMousePosition and the
                            // button-up and button-down checks below are skipped for this frame.
                            return;
                        }
                        

                        var currentPosition = new Vector3(hit.point.x, hit.point.y, 0);
                        if (efxSounds)
                        {
                            SoundManager.instance.PlaySingleAtEnd(efxSounds);
                        }
                        if (handHint)
                        {
                            handHint.GetComponent<HandHint>().HideSwipeHint();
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
                    // Raycasts at the tool's position, with cursor movement only deciding whether
                    // to test; hits on earlier stamps are not skipped here.
                    RaycastHit2D hit = Physics2D.Raycast(tool.transform.position, Vector2.zero);

                    if (hit != null && hit.collider != null)
                    {
                        Debug.Log(hit.collider.name);

                        var currentPosition = new Vector3(hit.point.x, hit.point.y, 0);

                        if (efxSounds)
                        {
                            SoundManager.instance.PlaySingle(efxSounds);
                        }
                        if (handHint)
                        {
                            handHint.GetComponent<HandHint>().HideSwipeHint();
                        }

                        GameObject maskObject = Instantiate(mask, currentPosition, Quaternion.identity);
                        // maskingCount is not incremented here, so this branch never completes the
                        // level by itself.
                        maskObject.transform.SetParent(maskParent.transform);
                    }
                }

            }


        }

        // Runs for every type, including None: releasing the button stops the effect sound
        // whenever one is set.
        if (Input.GetMouseButtonUp(0))
        {
            Debug.Log("mouse up");
            if (efxSounds)
            {
                SoundManager.instance.StopPlaySingle();
            }

        }

        // Any press hides the hint, even one that lands on no collider.
        if (Input.GetMouseButtonDown(0))
        {
            if (handHint)
            {
                handHint.GetComponent<HandHint>().HideSwipeHint();
            }
        }
    }

    public void MaskingCompleted()
    {
        SoundManager.instance.StopPlaySingle();
        maskingCount = 0;
        isLevelCompleted = true;
        if (nextTool != null)
        {
            // nextTool receives nextToolEvent through SendMessage; the count is reset to zero, but
            // the completed flag stays set until ResetPeeling.
            nextTool.SendMessage(nextToolEvent);
        }
    }

    /// <summary>
    /// Clears all placed masks, the count and the completion so peeling can start over.
    /// </summary>
    public void ResetPeeling()
    {
        maskingCount = 0;
        isLevelCompleted = false;
        // Destroy takes effect at the end of the frame, so childCount and the child indices stay
        // stable throughout this loop.
        for (int i = 0; i < maskParent.transform.childCount; i++)
        {
            Destroy(maskParent.transform.GetChild(i).gameObject);
        }
    }

    
}
