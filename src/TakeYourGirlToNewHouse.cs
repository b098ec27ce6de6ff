/*
 * An empty component whose Start and Update do nothing.
 */
using UnityEngine;

public class TakeYourGirlToNewHouse : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
