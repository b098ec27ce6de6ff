/*
 * Switches off multi-touch input once this component starts, so only one touch is tracked.
 */
using UnityEngine;

public class DisableMultitouch : MonoBehaviour
{
    void Start()
    {
        Input.multiTouchEnabled = false;
    }
}
