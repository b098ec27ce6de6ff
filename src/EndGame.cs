using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class EndGame : MonoBehaviour
{
    private bool Move; 

    private void OnTriggerEnter2D(Collider2D colInfo)
    {
        if (colInfo.CompareTag("Collidable"))
        {
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        }
    }
    IEnumerator Start()
    {
        // The obstacle stays still for two seconds before FixedUpdate starts pushing it.
        yield return new WaitForSeconds(2);
        Move = true;
    }
    // Forces go in the physics step, so the push does not depend on the frame rate.
    private void FixedUpdate()
    {
        if (Move == true)
        {
            gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(-1f, 0));
            // Past the left edge it wraps back to the right side.
            if (gameObject.transform.position.x < -6.9f)
                gameObject.transform.position = new Vector3(8.9f, -1.5254744f, 0);
        }
    }
}
