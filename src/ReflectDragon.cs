/*
 * Mirrors the object horizontally by switching its x scale between size.x and -size.x; if the x
 * scale exactly matches neither, nothing changes.
 */
using UnityEngine;

public class ReflectDragon : MonoBehaviour
{
    public Vector3 size;
    public void ReleftAnimal()
    {
        Vector3 chaneLocScale = gameObject.transform.localScale;
        if (chaneLocScale.x.Equals(size.x))
        {
            gameObject.transform.localScale = new Vector3(-size.x, size.y, size.z);
        }
        else if(chaneLocScale.x.Equals(-size.x))
        {
            gameObject.transform.localScale = new Vector3(size.x, size.y, size.z);
        }
    }
}
