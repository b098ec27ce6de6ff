/*
 * Lets an object with a 3D collider be dragged under the pointer and gives it a role by its
 * GameObject name. A press stores the grab offset and start position, and each drag frame moves
 * the object and records curpost. Piping-Brown tilts and fills cupcakes while inside the
 * Giant-Mould bounds, and snaps back when released there. Giant-Mould released within its bounds
 * starts the filling and stops being draggable. Food-pack hides behind HandIndicator while
 * carried; it is delivered if released left of x -2, and otherwise restored.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;

[RequireComponent(typeof(BoxCollider))]
public class HBXXXDrag : MonoBehaviour
{
    private Vector3 screenPoint;
    private Vector3 offset;
    private Vector3 curpost;
    Transform objectTransform;
    private Vector3 defPost;

    public event System.Action ActionDownEvent;

    public event System.Action ActionMoveEvent;

    public event System.Action ActionUpEvent;

    void OnMouseDown()
    {
        // Storing object minus pointer and adding it back while dragging keeps the grabbed spot
        // under the pointer instead of jumping the pivot to it.
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,
            Input.mousePosition.y, screenPoint.z));
        Cursor.visible = false;
        defPost = gameObject.transform.position;

        if (ActionDownEvent != null)
            ActionDownEvent();
    }

    void OnMouseDrag()
    {
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        transform.position = curPosition;
        curpost = transform.position;


        // FillCupcake is sent, and the 82.55 degree tilt restarted, on every drag frame spent
        // inside the mould, not just once.
        if (gameObject.transform.name == "Piping-Brown")
        {
            if (curpost.x > GameObject.Find("Giant-Mould").GetComponent<Renderer>().bounds.min.x)
            {
                if (curpost.x < GameObject.Find("Giant-Mould").GetComponent<Renderer>().bounds.max.x)
                {
                    if (curpost.y > GameObject.Find("Giant-Mould").GetComponent<Renderer>().bounds.min.y)
                    {
                        if (curpost.y < GameObject.Find("Giant-Mould").GetComponent<Renderer>().bounds.max.y)
                        {
                            print("in rect");
                            gameObject.transform.DORotate(new Vector3(0, 0, 82.55f), 0.5f);

                            GameObject.Find("CupcakesFilling").SendMessage("FillCupcake");

                        }
                    }
                }
            }
        }

        else if (gameObject.transform.name == "Food-pack")
        {
            // Zero-duration fades make the pack transparent and HandIndicator opaque on every drag
            // frame.
            gameObject.GetComponent<SpriteRenderer>().DOFade(0, 0);
            GameObject.Find("HandIndicator").GetComponent<SpriteRenderer>().DOFade(1, 0);
        }


        if (ActionMoveEvent != null)
            ActionMoveEvent();
    }

    void OnMouseUp()
    {
        Cursor.visible = true;

        if (gameObject.transform.name == "Piping-Brown")
        {
            if (curpost.x > GameObject.Find("Giant-Mould").GetComponent<Renderer>().bounds.min.x)
            {
                if (curpost.x < GameObject.Find("Giant-Mould").GetComponent<Renderer>().bounds.max.x)
                {
                    if (curpost.y > GameObject.Find("Giant-Mould").GetComponent<Renderer>().bounds.min.y)
                    {
                        if (curpost.y < GameObject.Find("Giant-Mould").GetComponent<Renderer>().bounds.max.y)
                        {

                            print("in rect");

                            // Only a release inside the mould returns the piping and clears its
                            // tilt; released elsewhere, it stays where it was dropped.
                            this.gameObject.transform.position = defPost;
                            gameObject.transform.DORotate(new Vector3(0, 0, 0), 0f);



                        }
                    }
                }
            }
        }


        else if (gameObject.transform.name == "Giant-Mould")
        {
            // This branch runs on Giant-Mould itself, so its own position is tested against its
            // own renderer bounds.
            if (curpost.x > GameObject.Find("Giant-Mould").GetComponent<Renderer>().bounds.min.x)
            {
                if (curpost.x < GameObject.Find("Giant-Mould").GetComponent<Renderer>().bounds.max.x)
                {
                    if (curpost.y > GameObject.Find("Giant-Mould").GetComponent<Renderer>().bounds.min.y)
                    {
                        if (curpost.y < GameObject.Find("Giant-Mould").GetComponent<Renderer>().bounds.max.y)
                        {
                            print("in rect");

                            GameObject.Find("CupcakesFilling").SendMessage("CupcakesFillingTime");
                            // Removing only this component leaves the mould in place but ends
                            // further drags.
                            Destroy(gameObject.GetComponent<HBXXXDrag>());
                        }
                    }
                }
            }
        }

        else if (gameObject.transform.name == "Food-pack")
        {
            // Only x is checked: x -2.5 delivers, while x -1.9 restores both sprites and returns
            // the pack to defPost.
            if (gameObject.transform.position.x < -2)
            {
                Destroy(gameObject.GetComponent<HBXXXDrag>());
                GameObject.Find("RestaurantManager").SendMessage("DeliverParcel");
                gameObject.GetComponent<SpriteRenderer>().DOFade(0, 0);
                GameObject.Find("HandIndicator").GetComponent<SpriteRenderer>().DOFade(0, 0);


            }
            else
            {
                gameObject.GetComponent<SpriteRenderer>().DOFade(1, 0);
                GameObject.Find("HandIndicator").GetComponent<SpriteRenderer>().DOFade(1, 0);
                gameObject.transform.position = defPost;
            }

        }



        if (ActionUpEvent != null)
            ActionUpEvent();
    }
}
