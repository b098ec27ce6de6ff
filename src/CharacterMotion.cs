/*
 * Turns the character left or right by horizontal input and feeds the input's size to the
 * Animator's Forward value.
 */
using UnityEngine;

public class CharacterMotion : MonoBehaviour
{

    Animator animator;

    void Start()
    {
        animator = GetComponent<Animator>();
    }

    void Update()
    {

        float x = Input.GetAxis("Horizontal");
        Vector3 v = transform.localEulerAngles;
        // Zero input leaves y unchanged, so the character keeps its last facing.
        if (x < 0) v.y = 180;
        else if (x > 0) v.y = 0;
        transform.localRotation = Quaternion.Euler(v);

        animator.SetFloat("Forward", Mathf.Abs(x));

    }
}
