/*
 * Spawns a piece when a press that started on this UI element swipes in an enabled direction,
 * carries it under the pointer, and judges the drop. OnPointerDown arms a spawn. While the button
 * is held, Update runs swipe detection and then dragging. On release, Update evaluates the drop
 * before clearing move. A piece tagged Items or Items2 dropped in its zone writes the number in
 * its first two name characters to GameManager and is destroyed; one dropped outside its zone
 * falls away. The scroll view is locked while a piece is carried.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class HB_Drag_Item : MonoBehaviour , IPointerDownHandler
{
    Vector2 firstPressPos;
    Vector2 secondPressPos;
    Vector2 currentSwip;
    public ScrollRect srct;
    public GameObject preFabInst;
    public  GameObject move;
    /// <summary>
    /// Only a left swipe sets this, and that stops swipe detection until the next press clears it.
    /// </summary>
    bool objDrag;
    /// <summary>
    /// False means this press may still spawn a piece; it becomes true once a piece exists and
    /// false again after a successful drop.
    /// </summary>
    bool inst ;
    public bool up, down, left, right;
    bool objGen;

    void Start()
    {
        inst = true;
        move = null;
    }

    void Update()
    {
        if (Input.GetMouseButton(0))
        {
            SwipeDedection();
            Drags();
            

        }
        // EggsUp_Func runs before move is cleared so it can still see the released piece, and the
        // ScrollRect disabled by Drags is re-enabled.
        if (Input.GetMouseButtonUp(0))
        {
            EggsUp_Func();
            srct.enabled = true;
            move = null;
            objGen = false;
        }
    }


    #region pointer events
    public void OnPointerDown(PointerEventData eventData)
    {
        // Start of the swipe vector, in screen pixels.
        firstPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        objGen = true;
        objDrag = false;
        inst = false;
        OnDrag(eventData);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        srct.enabled = true;

    }

    public void OnDrag(PointerEventData eventData)
    {
        if (currentSwip.y < 0 && currentSwip.x > -0.5f && currentSwip.x < 0.5f)
        {
         
        }
    }

    #endregion

    #region Drag functions

    public void SwipeDedection()
    {
        if (objGen && !objDrag)
        {
            secondPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
            currentSwip = new Vector2(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);

            if (!inst)
            {

                // Screen.height / 4 is integer division before the float factor, so a down swipe
                // needs about an eighth of the height: 1080 gives 270 * -0.5 = -135 pixels.
                if ((down) && currentSwip.y < Screen.height / 4 * -0.5f)
                {

                    // After normalizing, the x test limits the sideways share: (0.4, -0.9) becomes
                    // about (0.41, -0.91) and passes, while (1, -1) gives 0.71 and fails.
                    currentSwip.Normalize();
                    if (currentSwip.y < 0 && currentSwip.x > -0.5f && currentSwip.x < 0.5f)
                    {
                        Debug.Log("down swipe");

                        if (!inst)
                        {
                            inst = true;
                            objGen = false;
                            // The piece spawns at the pointer's screen coordinates, but Drags runs
                            // right after in the same Update and moves it to the pointer's world
                            // point.
                            move = Instantiate(preFabInst, Input.mousePosition, Quaternion.identity);
                            move.transform.localScale = new Vector3(0.6f,0.6f,1);
                        }
                    }
                }

                // An up swipe must travel more than a quarter of the screen height.
                if ((up) && currentSwip.y > Screen.height / 4 )
                {

                    currentSwip.Normalize();
                    if (currentSwip.y > 0 && currentSwip.x > -0.5f && currentSwip.x < 0.5f)
                    {
                        Debug.Log("up swipe");

                        if (!inst)
                        {
                            inst = true;
                            objGen = false;
                            move = Instantiate(preFabInst, Input.mousePosition, Quaternion.identity);
                            move.transform.localScale = new Vector3(0.6f, 0.6f, 1);

                        }
                    }
                }

                // A left swipe must travel more than a quarter of the screen width; the direction
                // test then requires a mostly leftward unit vector with |y| below 0.5.
                if ((left) && currentSwip.x < Screen.width / 4 * -1)
                {
                    currentSwip.Normalize();
                    if (currentSwip.x < 0 && currentSwip.y > -0.5f && currentSwip.y < 0.5f)
                    {
                        Debug.Log("left swipe");
                        if (!inst)
                        {
                            inst = true;
                            objGen = false;
                            objDrag = true;
                            move = Instantiate(preFabInst, Input.mousePosition, Quaternion.identity);
                            move.transform.localScale = new Vector3(0.6f, 0.6f, 1);
                        }
                    }
                }



                // A right swipe must travel more than a quarter of the screen width.
                if ((right) && currentSwip.x > Screen.width / 4)
                {
                   
                    currentSwip.Normalize();
                    if (currentSwip.x > 0 && currentSwip.y > -1 && currentSwip.y < 1)
                    {
                        Debug.Log("right swipe");
                        if (!inst)
                        {
                            inst = true;
                            objGen = false;
                            move = Instantiate(preFabInst, Input.mousePosition, Quaternion.identity);
                            move.transform.localScale = new Vector3(0.6f, 0.6f, 1);


                        }
                    }
                }

            }
        }

    }

    private void Drags()
    {
     
        if (move != null)
        {
            // The piece's z is forced to 0 whatever depth the conversion yields.
            Vector3 scr = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            Vector3 targ = new Vector3(scr.x , scr.y, 0f);
        
            move.transform.position = targ;

            srct.enabled = false;
         

        }
    }

    #endregion
    public void EggsUp_Func()
    {

        if (inst && move != null)
        {
            // A piece with neither tag is left where it was dropped, and Update clears move.
            if (move.transform.tag == "Items")
            {

                // The Items zone is x -2.62 to 2.51 and y -2.66 to -0.09, judged at the piece's
                // pivot.
                if (move.transform.position.x > -2.62f && move.transform.position.x < 2.51f && move.transform.position.y > -2.66f && move.transform.position.y < -0.09f)
                {
                    inst = false;
                    string name = move.transform.name;
                    // A name starting with 07 gives 7; a name shorter than two characters throws
                    // ArgumentOutOfRangeException, and non-digits throw FormatException.
                    string substr = name.Substring(0, 2);

                    GameManager.Instance.Part_Val = int.Parse(substr);
                    if (move != null)
                    {
                        move.transform.position = new Vector2(0.03f, 3.46f);
                        move.transform.localScale = new Vector2(1f, 1f);
                        Destroy(move);
                    }
                    move = null;

                }
                else
                {
                    MissedDrop();
                }
            }


            else if (move.transform.tag == "Items2")
            {
                // The Items2 band is y -0.59 to 1.09 and overlaps the Items band between -0.59 and
                // -0.09, so the tag decides which zone applies.
                if (move.transform.position.x > -2.62f && move.transform.position.x < 2.51f && move.transform.position.y > -0.59f && move.transform.position.y < 1.09f)
                {
                    inst = false;
                    string name = move.transform.name;
                    string substr = name.Substring(0, 2);

                    GameManager.Instance.Bunty_Val = int.Parse(substr);

                    if (move != null)
                    {
                        move.transform.position = new Vector2(0.03f, 3.46f);
                        move.transform.localScale = new Vector2(1f, 1f);
                        Destroy(move);
                    }
                    move = null;
                }
                else
                {
                    MissedDrop();
                }
            }
        }                   
    }

    /// <summary>
    /// The falling piece gets a physics body pushed along this component's -forward, spins 360
    /// degrees in 0.5 seconds, and is destroyed after 1.5 seconds; Update then drops the reference.
    /// </summary>
    private void MissedDrop()
    {
        move.AddComponent<Rigidbody>();
        move.GetComponent<Rigidbody>().AddForce(-transform.forward * 10);
        move.GetComponent<Rigidbody>().useGravity = true;
        move.transform.localScale = new Vector2(0.5f, 0.5f);
        iTween.RotateBy(move, iTween.Hash("z", 360, "time", 0.5f, "easetype", iTween.EaseType.linear));
        GameObject.Find("Falling_S").GetComponent<AudioSource>().Play();
        Destroy(move,1.5f);
    }
}
