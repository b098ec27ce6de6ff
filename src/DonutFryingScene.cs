/*
 * Finishes the frying step: the spoon is removed, the donut turns upright, and chained tweens
 * carry it onto a plate while the camera rises and the next button slides in. After SetDonutTrue
 * begins it, each stage is started by the previous tween's OnComplete or OnStart callback.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class DonutFryingScene : MonoBehaviour
{
    // Start is called before the first frame update
    [SerializeField]
    private GameObject Donut;

    private void Start()
    {
    }
    public void PlayTimmerSound()
    {
        GameObject.Find("Timer").GetComponent<AudioSource>().Play();
    
    }
    public void SetDonutTrue()
    {
        print("Dontu Completed");
        // The drag component is removed at once, so the spoon can't be moved during the 0.5 second
        // before the spoon object itself is destroyed.
        Destroy(GameObject.Find("Spoon-Left").GetComponent<HBXXXDrag>());
        Destroy(GameObject.Find("Spoon-Left"), 0.5f);
        GameObject.Find("Donut").transform.DOMove(new Vector3(0.6233579f, -0.2871353f, 0f), 0.5f, false).SetDelay(0.5f);
        GameObject.Find("Donut").transform.DORotate(new Vector3(0, 0, 0), 0.5f).SetDelay(0.5f).OnComplete(MovePlate);
        GameObject.Find("Timer").GetComponent<AudioSource>().Stop();
    }

    void MovePlate()
    {
        GameObject.Find("Plate").transform.DOMoveX(-2.91f, 0.5f, false);

        GameObject.Find("Donut").transform.GetChild(2).gameObject.SetActive(true);
        GameObject.Find("Donut").transform.GetChild(3).gameObject.SetActive(true);



        GameObject.Find("Donut").transform.DOMove(new Vector3(0.6233579f, 2.18f, 0), 0.5f, false).SetDelay(0.5f);

        // Both moves act on the same transform. This one waits 1 second, which is when the move
        // above ends (it is delayed 0.5 second and lasts 0.5 second).
        GameObject.Find("Donut").transform.DOMove(new Vector3(-3f, 1.59f, 0), 0.5f, false).SetDelay(1f);


        GameObject.Find("Donut").transform.GetChild(2).DOMoveX(-21.47f, 0.5f, false).SetDelay(2f);

        GameObject.Find("Donut").transform.GetChild(3).DOMoveX(21.47f, 0.5f, false).SetDelay(2f);



        GameObject.Find("tk2dCamera").transform.DOMoveY(2, 1, false).SetDelay(2f).OnStart(MovePlateWithDonut);

    }

    void MovePlateWithDonut()
    {
        // Parenting the donut to the plate makes the plate's slide to x = 0 carry the donut with
        // it.
        GameObject.Find("Donut").transform.parent = GameObject.Find("Plate").transform;
        GameObject.Find("Plate").transform.DOMoveX(0, 0.5f, false);
        Destroy(GameObject.Find("Particle System (1)"));
        GameObject.Find("NextButton").transform.DOMoveX(0f, 0.5f, false).SetDelay(0.5f);
    }

    IEnumerator NextScene()
    {
        yield return new WaitForSeconds(0.5f);
        SceneManager.LoadScene("Sc04-DonutTopping");
    }

    // Update is called once per frame
    void Update()
    {
    }
}
