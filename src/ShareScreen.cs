using UnityEngine;
using UnityEngine.UI;
using System;
using System.IO;
using System.Collections;
using GoogleMobileAds.Api;

/// <summary>
/// Hides the buttons and the banner, captures the screen to a PNG in persistentDataPath, then opens
/// the Android share chooser with that file and a caption.
/// </summary>
public class ShareScreen : MonoBehaviour {
	bool isProcessing;
	public Image bott1;
	public Image bott2;
	public Image bott3;
	public Text ParoleCorrette;
	public Image bottFb;

	public Text textToAppear;

	private BannerView bannerView;

	void Start () {
		// The banner is created only when no "premium" key exists at Start, so every later
		// bannerView call sits behind the same check.
		if (!PlayerPrefs.HasKey("premium")) {
			RequestBanner();
		}
	}


	public void Share () {
		//Disable all buttons
		DisableButtons();
		//Preventing double click
		if (!isProcessing)
			StartCoroutine(ShareScreenshot());
	}

	void DisableButtons () {
		bott1.enabled = false;
		bott2.enabled = false;
		bott3.enabled = false;
		bottFb.enabled = false;
		ParoleCorrette.enabled = true;
		textToAppear.enabled = true;
		if (!PlayerPrefs.HasKey("premium")) {
			bannerView.Hide();
		}
	}

	void EnableButtons () {
		bott1.enabled = true;
		bott2.enabled = true;
		bott3.enabled = true;
		bottFb.enabled = true;
		ParoleCorrette.enabled = true;
		textToAppear.enabled = false;
		if (!PlayerPrefs.HasKey("premium")) {
			bannerView.Show();
		}
	}

	public IEnumerator ShareScreenshot () {
		// Stays true until the coroutine ends, so taps on Share during a capture start no second
		// one.
		isProcessing = true;
		// ReadPixels must run after the frame is fully rendered, so the capture shows the buttons
		// already hidden by DisableButtons and textToAppear shown.
		yield return new WaitForEndOfFrame();

		//Create the Texture2D with the size of the screen and RGB24 format
		int width = Screen.width;
		int height = Screen.height;
		Texture2D screenTexture = new Texture2D(width, height, TextureFormat.RGB24, true);
		//Get Pixels from the screen, and fit them in the Texture2D
		screenTexture.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
		screenTexture.Apply();

		// The pixels are already in the texture, so restoring the buttons and banner now leaves
		// them out of the shared image.
		EnableButtons();
		//Convert the image to PNG
		byte[] dataToSave = screenTexture.EncodeToPNG();
		Destroy(screenTexture);

				//Create a file name for it sotring the date of creation
		string destination = System.IO.Path.Combine (Application.persistentDataPath, System.DateTime.Now.ToString ("yyyy-MM-dd-HHmmss") + ".png");

		//Write the file to the disk
		File.WriteAllBytes (destination, dataToSave);

		// In the editor the PNG is still written, but no share intent is started.
		if (!Application.isEditor) {
			//Create a Java Class called "Intent"
			AndroidJavaClass intentClass = new AndroidJavaClass ("android.content.Intent");
			//Create an intent
			AndroidJavaObject intentObject = new AndroidJavaObject ("android.content.Intent");
			//Set the intent action to send, to open a activityChooser
			intentObject.Call<AndroidJavaObject> ("setAction", intentClass.GetStatic<string> ("ACTION_SEND"));
			//Create a Java Class of "URI"
			AndroidJavaClass uriClass = new AndroidJavaClass ("android.net.Uri");
			//Parse the filePath to URI and hold it in an object
			AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject> ("parse", "file://" + destination);
						//Put the URI as extra in the intent, also indicating that you're sharing an Image
			intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_STREAM"), uriObject);
			intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_TEXT"), "Guarda il mio punteggio su INFRONTE!");
			intentObject.Call<AndroidJavaObject> ("setType", "image/png");


			//Create a chooser to select between apps. You don't need to add the chooser, but it'll mimic a more native application
			AndroidJavaClass unity = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			// The chooser has to be started from Unity's current Android activity.
			AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject> ("currentActivity");
			AndroidJavaObject jChooser = intentClass.CallStatic<AndroidJavaObject> ("createChooser", intentObject , "Condividi il tuo punteggio");

			// Finally start application
			currentActivity.Call ("startActivity", jChooser);
		}

		isProcessing = false;
	}

	private void RequestBanner(){
		string adUnitId = "YOUR_AD_UNIT_ID";
		// Create a 320x50 banner at the bottom of the screen.
		bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);
		// Create an empty ad request.
		AdRequest request = new AdRequest.Builder().Build();
		// Load the banner with the request.
		bannerView.LoadAd(request);
	}

	public void DestroyBanner()
	{
		if (!PlayerPrefs.HasKey("premium")) {
			bannerView.Destroy();
		}
	}

	public void gotoFacebook() {

		Application.OpenURL ("http://facebook.example/game-page");


	}

}
