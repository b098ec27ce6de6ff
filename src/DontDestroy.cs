/*
 * Exposes a method that keeps a given GameObject alive across scene loads.
 */
using UnityEngine;

public class DontDestroy : MonoBehaviour
{
    static bool created = false;

    public void DoNotDestroy(GameObject obj)
    {
        DontDestroyOnLoad(obj);
    }
}
