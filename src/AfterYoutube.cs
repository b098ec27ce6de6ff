/*
 * Runs a delivery scene. On start it shows the customer picked by GameManager.Instance.customer,
 * shows the current earnings, and shows a saved gallery screenshot if one exists. DeliverParcel
 * hands over the food pack, sends the customer off, then shows coins, a loading fade and an ad.
 * The customer's exit tween chains into CutomerIsGone, then the Unicorn's move, then
 * serveAnimation, and last PlayYoutubeScene, which loads the next scene.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.IO;
using UnityEngine.SceneManagement;

public class AfterYoutube : MonoBehaviour {

	[SerializeField]
	private Text EarningVault;

	[SerializeField]
	private GameObject[] Item;

	[SerializeField]
	private GameObject[] Customer;

	[SerializeField]
	private GameObject[] Circles;

	int currentItem;

	[SerializeField]
	private GameObject RecCanvas;
	int currentCustomer;
	UnicornEarnings VaultEarning;

	CustomerManager CustomerProperty;
	[SerializeField]
	private Text UnicornEarningCallout;

	[SerializeField]
	private GameObject CoinsObject;
	[SerializeField]
	private Texture2D TextureArray;
	[SerializeField]
	private RawImage MyRawImage;
	/// <summary>
	/// The pack tween takes 1 s and the wait after it is 1.5 s, so the handover ends before the
	/// thank-you sound plays and the customer leaves.
	/// </summary>
	IEnumerator DeliverParcel() {
		yield return null;
        GameObject.Find("Food-pack").transform.DOMove(new Vector3(-5.71f, -1.87f, 0f), 1f);
        GameObject.Find("Food-pack").transform.DORotate(new Vector3(0, 0, -15.68f), 1);

        yield return new WaitForSeconds(1.5f);

        GameObject.Find("thank you").GetComponent<AudioSource>().Play();
        Customer[GameManager.Instance.customer].transform.DOMoveX(-11f, 1.5f).OnComplete(CutomerIsGone);

        // Parenting the pack to the customer makes it ride along on the exit tween started just
        // above.
        GameObject.Find("Food-pack").transform.parent = Customer[GameManager.Instance.customer].transform;

        yield return new WaitForSeconds(1f);

		CoinsObject.SetActive(true);

		// The loading canvas fades in over 0.1 s, the ad is shown 0.1 s later, and the fade out
		// starts 0.4 s after that.
		GameObject loading = Instantiate(Resources.Load("LoadingCanvas")) as GameObject;
		loading.GetComponent<FadeScreen>().FadeInLoadingScreen(0.1f);
		yield return new WaitForSeconds(0.1f);
		AdsHandler.Instance.ShowUnityAd();
		yield return new WaitForSeconds(0.4f);
		loading.GetComponent<FadeScreen>().FadeOutLoadingScreen(1.4f);
		yield return new WaitForSeconds(1f);


    }

	void Start()
	{
		Customer[GameManager.Instance.customer].SetActive(true);
        UnicornEarnings earnings = new UnicornEarnings();
		UnicornEarningCallout.text = "$" + earnings.TotalEarning; 
		StartCoroutine(CaputredImageAnim());
	}

	IEnumerator CaputredImageAnim()
	{
		yield return null;
		// The file name depends on the FrameNumber PlayerPrefs key, which reads as 0 when never
		// set.
		string path1 = Application.persistentDataPath + "/GalleryScreenshot_" + PlayerPrefs.GetInt("FrameNumber") + ".png";
		if (File.Exists(path1))
		{
			WriteImageToDecorate(path1, TextureArray, MyRawImage.gameObject);
			yield return new WaitForSeconds(2);
		}
		else
		{
			Destroy(GameObject.Find("CanvasThumbnail"));
		}
	
	}
	private void WriteImageToDecorate(string path, Texture2D texture, GameObject obj)
	{

		var bytes = File.ReadAllBytes(path);
		// The width and height here are only placeholders, because LoadImage resizes the texture
		// to the decoded image's own size.
		Texture2D tex = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, true);
		tex.LoadImage(bytes);
		obj.GetComponent<RawImage>().texture = tex;
	}
	/// <summary>
	/// Runs when the customer's exit tween completes, and its Unicorn tween in turn triggers
	/// serveAnimation.
	/// </summary>
	private void CutomerIsGone() { 
        UnicornEarnings earnings = new UnicornEarnings();
		earnings.TotalEarning = 20;
		UnicornEarningCallout.text ="$"+ earnings.TotalEarning;
		GameObject.Find("Unicorn").transform.DOMove(new Vector3(2.62f, 0.3f, 0f), 1).OnComplete(serveAnimation);
	}

	private void serveAnimation() {
		GameObject.Find("Unicorn").SendMessage("PlayTakeAwayAnim");
		StartCoroutine(PlayYoutubeScene());
	}
	IEnumerator PlayYoutubeScene()
	{
		yield return new  WaitForSeconds(1.0f);
		SceneManager.LoadScene("YoutuebeInterface 1");
	}
	public void RemoveImage()
	{
		Destroy(MyRawImage.gameObject);
	}
	void Update () {
	
	}
}
