/*
 * Keeps the camera on the target's x each physics step, with y and z fixed.
 */
using UnityEngine;

public class CameraController : MonoBehaviour
{
    public Transform target;

    private void FixedUpdate()
    {
        var pos = target.position;
        pos.z = -10f;
        pos.y = 1.89f;
        transform.position = pos;
    }
}
