/*
 * While the left button is held, it casts a ray of up to 100 units from the main camera through
 * the pointer every frame. On any 3D collider hit, it clones the active object named circle at the
 * pointer's world x and y with z 0, so one clone is made per frame of contact.
 */
using DG.Tweening;
using UnityEngine;

public class HBXXXRaycastCheck : MonoBehaviour
{
    private Vector3 screenPoint;
    private Vector3 offset;



    // Start is called before the first frame update
    void Start()
    {
    }

    void OnMouseDown()
    {
    }

    private void Update()
    {
        if (Input.GetMouseButton(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

            RaycastHit rch;

            if (Physics.Raycast(ray, out rch, 100))
            {

                Debug.Log(rch.transform.name);
                Debug.Log(rch.transform.gameObject.tag);
                Debug.Log("Racaset");

                offset = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));

                Instantiate(GameObject.Find("circle"), new Vector3(offset.x, offset.y, 0f), Quaternion.identity);

                Debug.Log(rch.transform.gameObject.tag);
            }

        }
    }
}
