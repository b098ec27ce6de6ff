/*
 * Places toppings on a donut when ToppinSelect or ToppinSelect2 is called with a 1-based sprite
 * choice, such as the value HBXXX_ScrollGenrator buttons pass through SendMessage. Each call plays
 * a click and converts the pointer to world space. Inside the region, it clones a topping prefab
 * at a random point within the Donut renderer's bounds, tweens the clone's scale and rotation, and
 * parents it under ToppingParent. The two sets keep separate counters, and the third placement of
 * a set either sends topstb to DonutTopping or moves next1 or next2 to x 2.2. Both methods end by
 * hiding the cursor and raising ActionDownEvent.
 */
using DG.Tweening;
using UnityEngine;

/// <summary>
/// Each topping handler adds toppings only while the pointer is over the world region x 3.6..5, y
/// -2..4; presses outside it play the click and hide the cursor but are not counted.
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public class EatScript : MonoBehaviour
{
    private Vector3 screenPoint;
    private Vector3 offset;

    public event System.Action ActionDownEvent;

    public event System.Action ActionMoveEvent;

    public event System.Action ActionUpEvent;




    /// <summary>
    /// Indexed with select - 1, so it needs one sprite for every value a caller can pass.
    /// </summary>
    public Sprite[] sprite1;
    public GameObject topping1;


    public Sprite[] sprite2;
    public GameObject topping2;

    bool top1;
    int toppingIndex;

    /// <summary>
    /// Counts placed first-set toppings and is reset only in Start, so the third-topping step
    /// happens once per component lifetime.
    /// </summary>
    int topCount;

    bool top2;
    int toppingIndex2;
    int topCount2;
    


    void Start()
    {
        topCount2 = 0;
        topCount = 0;
        DG.Tweening.DOTween.Init();

    }


    public void ToppinSelect(int select)
    {

        // The choice is 1-based: select 1 picks sprite1[0], while 0 or a value past the array
        // length throws when the sprite is assigned.
        toppingIndex = select - 1;
        top1 = true;
        Debug.Log("Started Bool");
        if (GameObject.Find("Click2"))
        {
            GameObject.Find("Click2").GetComponent<AudioSource>().Play();
        }
        offset = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,screenPoint.z));
        if(offset.x < 5 && offset.x > 3.6f && offset.y < 4 && offset.y > -2)
        {
            Debug.Log("Started Eating");
            if (top1 == true)
            {
                // Any point in the Donut renderer's axis-aligned box can be chosen, and z is fixed
                // at 0.
                float xx = Random.Range(GameObject.Find("Donut").GetComponent<Renderer>().bounds.min.x, GameObject.Find("Donut").GetComponent<Renderer>().bounds.max.x);
                float yy = Random.Range(GameObject.Find("Donut").GetComponent<Renderer>().bounds.min.y, GameObject.Find("Donut").GetComponent<Renderer>().bounds.max.y);
                GameObject g = Instantiate(topping1, new Vector3(xx, yy, 0f), Quaternion.identity);
                g.GetComponent<SpriteRenderer>().sprite = sprite1[toppingIndex];
                float angle = Random.Range(45f, 350f);
                float scale = Random.Range(0.15f, 0.25f);
                // Each clone gets a random x/y scale of 0.15 to 0.25 with a bounce over 0.2
                // seconds, and a random spin to 45 to 350 degrees over 0.3 seconds.
                g.transform.DOScale(new Vector3(scale,scale,0.5f),0.2f).SetEase(Ease.OutBounce);
                g.transform.DORotate(new Vector3(0, 0, angle), 0.3f).SetEase(Ease.InOutCirc);
                g.transform.parent = GameObject.Find("ToppingParent").transform;
                // The order is raised by one over the prefab's own value, so every clone shares
                // the same order rather than stacking higher.
                g.GetComponent<SpriteRenderer>().sortingOrder = g.GetComponent<SpriteRenderer>().sortingOrder + 1;


                Debug.Log("Started Toppings");
                if (GameObject.Find("Click2"))
                {
                    GameObject.Find("Click2").GetComponent<AudioSource>().Play();
                }

                // Only placed toppings count, so the step advances once, on the third of this set.
                topCount++;
                if (topCount == 3)
                {
                    // DonutTopping takes precedence; next1 moves only when DonutTopping is absent
                    // and BGScoopIce exists, and with neither nothing happens.
                    if(GameObject.Find("DonutTopping"))
                    {
                        GameObject.Find("DonutTopping").SendMessage("topstb");

                    }
                    else if (GameObject.Find("BGScoopIce"))
                    {
                        GameObject.Find("next1").transform.DOMoveX(2.2f,0.5f);
                    }
                        
                }

                // The particles replay for every placed topping, not just the third.
                GameObject.Find("StarsParticles").GetComponent<ParticleSystem>().Play();
            }
        }

        // The cursor is hidden even for presses outside the region, and nothing in this class
        // shows it again.
        Cursor.visible = false;
        if (ActionDownEvent != null)
            ActionDownEvent();
    }


    public void ToppinSelect2(int select)
    {

        toppingIndex2 = select - 1;
        top2 = true;
        Debug.Log("Started Bool");
        if (GameObject.Find("Click1"))
        {
            GameObject.Find("Click1").GetComponent<AudioSource>().Play();
        }
        offset = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        if (offset.x < 5 && offset.x > 3.6f && offset.y < 4 && offset.y > -2)
        {
            Debug.Log("Started Eating");
            if(top2 == true)
            {
                // Inset by 0.5 on each side, so donut bounds of x -1 to 1 give x between -0.5 and
                // 0.5.
                float xx = Random.Range(GameObject.Find("Donut").GetComponent<Renderer>().bounds.min.x +0.5f, GameObject.Find("Donut").GetComponent<Renderer>().bounds.max.x - 0.5f);
                float yy = Random.Range(GameObject.Find("Donut").GetComponent<Renderer>().bounds.min.y + 0.5f, GameObject.Find("Donut").GetComponent<Renderer>().bounds.max.y - 0.5f);
                GameObject g = Instantiate(topping2, new Vector3(xx, yy, 0f), Quaternion.identity);
                g.GetComponent<SpriteRenderer>().sprite = sprite2[toppingIndex2];
                float angle = Random.Range(45f, 350f);
                // Second-set toppings are drawn roughly twice as large as first-set ones.
                float scale = Random.Range(0.3f, 0.5f);
                g.transform.DOScale(new Vector3(scale, scale, 0.5f), 0.2f).SetEase(Ease.OutBounce);
                g.transform.DORotate(new Vector3(0, 0, angle), 0.3f).SetEase(Ease.InOutCirc);
                g.transform.parent = GameObject.Find("ToppingParent").transform;
                g.GetComponent<SpriteRenderer>().sortingOrder = g.GetComponent<SpriteRenderer>().sortingOrder + 1;

                Debug.Log("Started Toppings");
                if (GameObject.Find("Click2"))
                {
                    GameObject.Find("Click2").GetComponent<AudioSource>().Play();
                }

                // Counted apart from the first set, so this fires on the third topping of this set.
                topCount2++;
                if (topCount2 == 3)
                {
                    if(GameObject.Find("DonutTopping"))
                    {
                        GameObject.Find("DonutTopping").SendMessage("topstb");

                    }

                    else if (GameObject.Find("BGScoopIce"))
                    {
                        GameObject.Find("next2").transform.DOMoveX(2.2f,0.5f);
                    }

                }

                GameObject.Find("StarsParticles").GetComponent<ParticleSystem>().Play();


            }

        }

        Cursor.visible = false;
        if (ActionDownEvent != null)
            ActionDownEvent();
    }


}
