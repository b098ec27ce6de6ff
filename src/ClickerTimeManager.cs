using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Spawns a short burst of dollar effects when simulated video earnings are claimed.
/// </summary>
public class ClickerTimeManager : MonoBehaviour
{
    [SerializeField]
    private GameObject Dollar;
    // Start is called before the first frame update
    void Start()
    {
    }

    public void ClaimYoutubeEarnings()
    {
        UnicornEarnings unicorn = new UnicornEarnings();
        // Setting the total adds the video earnings to it; the amounts live in PlayerPrefs, so a
        // fresh instance each call sees them.
        unicorn.TotalEarning = unicorn.YoutubeEarning;
        unicorn.resetYoutuebEaring();
        GameObject.Find("YoutubeEarning").GetComponent<Text>().text  = "$" + unicorn.YoutubeEarning;
        GameObject.Find("TotalEaringText").GetComponent<Text>().text = "$" + unicorn.TotalEarning;
        StartCoroutine(InstantiateDollars());
        GameObject.Find("YoutubeClaimButton").transform.GetChild(0).gameObject.SetActive(false);
    }

    /// <summary>
    /// Ten copies spawn 0.15 s apart, about 1.5 s in all, each at the template's x and y with z
    /// forced to 0.
    /// </summary>
    private IEnumerator InstantiateDollars()
    {
        yield return null;
        for (int i=0; i < 10; i++)
        {
            GameObject dollar = Instantiate(Dollar, new Vector3(Dollar.transform.position.x, Dollar.transform.position.y, 0), Quaternion.identity);
            // Parenting under PanelUpper puts the copies in that panel's hierarchy.
            dollar.transform.parent = GameObject.Find("PanelUpper").transform;
            dollar.SetActive(true);
            Debug.Log("Generating");
            yield return new WaitForSeconds(0.15f);
        }
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
