/*
 * Hides the listed objects and, while the saved FrameNumber is below 10, saves a PNG of the
 * screen. It then plays the tk2dCamera audio and loads the restaurant scene. The coroutine raises
 * FrameNumber and reads the screen at end of frame. It then applies the texture, encodes it to PNG
 * and writes it on a background thread, waiting frames between these steps.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Threading; 
using UnityEngine;
using UnityEngine.SceneManagement;

public class CaptureScreenshot_Mob : MonoBehaviour
{
    public GameObject[] objsToHide;
    int imageIndex = 0;
    private Texture2D texture;

    void Start()
    {
        // Points the child button under "fnext" at this object, with LoadRestaurantScene as its
        // down action.
        GameObject.Find("fnext").transform.GetChild(0).gameObject.GetComponent<tk2dButton>().targetObject = this.gameObject;
        GameObject.Find("fnext").transform.GetChild(0).gameObject.GetComponent<tk2dButton>().ActionDown = "LoadRestaurantScene";
    }

    public void CaptureScreen()
    { 
        for (int i = 0; i < objsToHide.Length; i++) { objsToHide[i].SetActive(false); }
        if(PlayerPrefs.GetInt("FrameNumber") < 10) StartCoroutine(screenShotCoroutine());
    }

    IEnumerator screenShotCoroutine()
    {
        yield return new WaitForEndOfFrame();
         
        // Both branches raise FrameNumber by one; for example, 3 becomes 4 and the file is
        // GalleryScreenshot_4.png.
        if (PlayerPrefs.GetInt("FrameNumber") == 0)
        {
            PlayerPrefs.SetInt("FrameNumber", 1);
        }
        else
        {
            var Loadedvalue = PlayerPrefs.GetInt("FrameNumber") + 1;
            PlayerPrefs.SetInt("FrameNumber", Loadedvalue);
            Debug.Log("__" + Loadedvalue);
        }

        var frame = Application.persistentDataPath + "/GalleryScreenshot_" + PlayerPrefs.GetInt("FrameNumber") + ".png";

        var screenImage = new Texture2D(Screen.width, Screen.height);
        screenImage.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);

        // Wait for 15 frames
        for (int i = 0; i < 15; i++)
            yield return null; 

        screenImage.Apply();

        // Wait for 15 frames
        for (int i = 0; i < 15; i++)
            yield return null;

        byte[] imageBytes = screenImage.EncodeToPNG();


        // Wait for 15 frames
        for (int i = 0; i < 15; i++)
            yield return null;

        // The lambda keeps the path and bytes, so the file write runs off the main thread.
        new Thread(()=> { 
                Thread.Sleep(100);
                System.IO.File.WriteAllBytes(frame, imageBytes);
        }).Start();

        StartCoroutine(LoadRestaurantScene()); 

    }

    IEnumerator LoadRestaurantScene()
    {
        if (GameObject.Find("tk2dCamera"))
        {
            GameObject.Find("tk2dCamera").GetComponent<AudioSource>().Play();
        }
        yield return new WaitForSeconds(2);
        SceneManager.LoadScene("RestaurantScene 1");
    }
}
