using UnityEngine;

public class DestroyObj : MonoBehaviour
{
    // Start is called before the first frame update

    [SerializeField]
    private float Delay;
    void Start()
    {
        // Removes this object Delay seconds after it spawns.
        Destroy(gameObject,Delay);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
