/*
 * Keeps a body inside a loop once a two-second start delay ends. Past x -29.42 the object jumps to
 * x 50, and beyond x 50 its velocity and both child spins are cleared. A Collidable trigger
 * reloads the current scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class EndGame1 : MonoBehaviour
{
    private bool Move;
    private void OnTriggerEnter2D(Collider2D colInfo)
    {
        if (colInfo.CompareTag("Collidable"))
        {
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        }
    }
 
    System.Collections.IEnumerator Start()
    {
        yield return new WaitForSeconds(2);
        Move = true;
    }
    private void Update()
    {
        if(Move == true)
        {
            if (gameObject.transform.position.x < -29.42f)
            {
                // The jump lands on exactly 50, so the greater-than-50 check does not fire on the
                // same frame.
                gameObject.transform.position = new Vector3(50, -0.18f, 0);
            }
            if(gameObject.transform.position.x > 50)
            {
                gameObject.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
                gameObject.transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>().angularVelocity = 0; 
                gameObject.transform.GetChild(1).gameObject.GetComponent<Rigidbody2D>().angularVelocity = 0; 

            }
        }
    }
}
