using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;
using DG.Tweening;

public class CupcakesFilling : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    private void FillCupcake()
    {
        // The grow tween calls CompleteFillCupcake when it ends.
        GameObject.Find("Before-Bake").transform.DOScale(new Vector3(1,1,1), 2.0f).OnComplete(CompleteFillCupcake);

        // If the mould is already nearly full size, the finish runs now; the grow tweens carry on to
        // full size.
        if (GameObject.Find("Before-Bake").transform.localScale.y > 0.95f)
        {
            CompleteFillCupcake();
        }
    }

    private void CompleteFillCupcake()
    {
        // The first finish removes the bag's drag, so the later calls return here and it runs once.
        if (GameObject.Find("Piping-Brown").GetComponent<HBXXXDrag>() == null) return;
        // Removing the drag component stops the piping bag from being dragged once filling is
        // done.
        Destroy(GameObject.Find("Piping-Brown").GetComponent<HBXXXDrag>());
        GameObject.Find("NextButton").transform.DOMoveX(4, 0.5f);
    }

    private void MoveToScene()
    {
        SceneManager.LoadScene("Sc06-CupcakeBake");
    }

    /// <summary>
    /// The whole bake lasts about 11 s: a 1 s mould move, 1 s, then 9 s before NextButton slides
    /// in.
    /// </summary>
    IEnumerator CupcakesFillingTime()
	{
        yield return null;
        GameObject.Find("Giant-Mould").transform.DOMove(new Vector3(-2.68f, 0.406f, 0), 1.0f);
        GameObject.Find("Giant-Mould").transform.DOScale(new Vector3(0.54285f, 0.23f, 1f), 1.0f);
        yield return new WaitForSeconds(1);
        GameObject.Find("Timer").GetComponent<AudioSource>().Play();
        // A zero duration tween snaps this object into place at once.
        GameObject.Find("Mocrowave-2 (1)").transform.DOLocalMoveX(0, 0);
        GameObject.Find("RECCanvas").transform.GetChild(0).gameObject.SetActive(true);
        GameObject.Find("Mocrowave-2").transform.DOLocalMoveX(0, 0.5f);
        
        // The 1 s delay plus the 3 s fade ends about 4 s after this line, well inside the 9 s wait
        // below.
        GameObject.Find("After-Bake").GetComponent<SpriteRenderer>().DOFade(1.0f, 3.0f).SetDelay(1.0f);
        yield return new WaitForSeconds(1);
        GameObject.Find("Mocrowave-2").transform.GetChild(0).gameObject.SetActive(true);
        yield return new WaitForSeconds(9);
        GameObject.Find("NextButton").transform.DOMoveX(4, 0.5f);



    }

    /// <summary>
    /// The timer audio is stopped before leaving because it would otherwise keep playing until the
    /// scene unloads.
    /// </summary>
    private void MoveToScene1()
    {
        GameObject.Find("Timer").GetComponent<AudioSource>().Stop();
        SceneManager.LoadScene("Sc07-CupcakeTopping");
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
