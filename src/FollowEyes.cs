using UnityEngine;

public class FollowEyes : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        //Find the Target's position
        Vector2 Target_pos = Camera.main.WorldToScreenPoint(transform.position);

        // Both points are in screen pixels, so the angle holds on a screen of any shape.
        Vector2 mouse_pos = Input.mousePosition;
        float angle = AngleBetweenTwoPoints(mouse_pos, Target_pos);
        transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, angle));
    }

    float AngleBetweenTwoPoints(Vector3 a, Vector3 b)
    {
        // Atan2 of the offset from b to a, in degrees, from -180 to 180.
        return Mathf.Atan2(a.y - b.y, a.x - b.x) * Mathf.Rad2Deg;
    }
}
