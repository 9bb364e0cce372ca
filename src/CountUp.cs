/*
 * Times how long the player takes to get the word saved under "ParolaFree" and ends the round on
 * the first accepted answer. Update adds frame time while timeGo is set and shows it as minutes
 * and seconds. An answer is a gyroscope attitude reading or, without a gyroscope, a mouse press.
 * It counts only while resetTime is false. An accepted answer saves the time, fades the
 * background, plays the end animation and loads "RisultatiFree".
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using GoogleMobileAds.Api;




public class CountUp : MonoBehaviour {
	[HideInInspector]
	public float timeRemaining  ;
	public float time = 2f;
	public UnityEngine.UI.Text tempo;
	private int remTime;
	public Animator anim;
	private Gyroscope gyro;
	public UnityEngine.UI.Image Bg;
	private bool resetTime;
	public Color Corretta, Base = new Color ();
	public UnityEngine.UI.Text parola;
	private bool timeGo = true;
	public AudioSource audios;
	public AudioSource audiocorr;

	private BannerView bannerView;
	// Use this for initialization
	void Start () {

		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		// bannerView is created only when no "premium" key is saved, and the Destroy calls in
		// Update test the same key.
		if (!PlayerPrefs.HasKey ("premium")) {
			RequestBanner ();
		}


		if (SystemInfo.supportsGyroscope) {
			gyro = Input.gyro;
			gyro.enabled = true;
		}

		timeRemaining = 0f;
		// Answers are ignored for the first `time` seconds, 2 by default, until resetTheTime
		// clears this flag.
		resetTime = true;
		StartCoroutine (resetTheTime ());

		parola.text = PlayerPrefs.GetString ("ParolaFree");

		if (PlayerPrefs.GetInt("music") == 0) 
			audios.Play ();

		if (PlayerPrefs.GetInt("music") == 1) 
			Handheld.Vibrate ();
	
	}
	
	// Update is called once per frame
	void Update () {
		
		if (timeGo)
		timeRemaining += Time.deltaTime;

        remTime = (int)Mathf.Round(timeRemaining);
        tempo.text = MiglioraTempo(remTime);

		if (SystemInfo.supportsGyroscope) {

			// The answer test requires the attitude quaternion's z and w to both lie in [-0.2,
			// 0.2]. For example, z 0.1 with w -0.15 passes, while z 0.3 fails.
			if (gyro.attitude.z <= 0.2f) {
				if (gyro.attitude.w <= 0.2f) {
					if (gyro.attitude.z >= -0.2f) {
						if (gyro.attitude.w >= -0.2f) {

							if (resetTime == false) {
								StartCoroutine (RispostaCorretta ());
								StartCoroutine (resetTheTime ());
								StartCoroutine (PlayAnimation ("FineGiocoEntrata"));
								StartCoroutine (VaiARisultati ());

								if (!PlayerPrefs.HasKey ("premium")) {
									bannerView.Destroy ();
								}
							}
						}
					}
				}
			}
		} 


		if (SystemInfo.supportsGyroscope == false) {
			if (Input.GetMouseButtonDown (0)) {

				if (resetTime == false) {
				
					StartCoroutine (RispostaCorretta ());
					StartCoroutine (resetTheTime ());
					StartCoroutine (PlayAnimation ("FineGiocoEntrata"));
					StartCoroutine (VaiARisultati ());


					if (!PlayerPrefs.HasKey ("premium")) {
						bannerView.Destroy ();
					}

				}
				
				
				
			}
		}



	}

	IEnumerator RispostaCorretta(){
		
		Handheld.Vibrate ();

		if (PlayerPrefs.GetInt("music") == 0) 
		audiocorr.Play ();

		// These steps run before the first yield, inside the StartCoroutine call, so timeGo and
		// resetTime are already set when Update returns and the next frame cannot accept a second
		// answer.
		timeGo = false;
		SalvaTempo ();
		float elapsedTime = 0f;
		resetTime = true;
		Bg.color = Corretta;
		while (elapsedTime < time) {

			// The background goes linearly from Corretta to Base over `time` seconds. Halfway, at
			// 1 of 2 seconds, it is an even mix of the two.
			Bg.color = Color.Lerp (Corretta, Base, elapsedTime / time);
			elapsedTime += Time.deltaTime;
			yield return null;
			
		}
		
	}



	void SalvaTempo(){
		PlayerPrefs.SetInt ("tempoFree", remTime);
	}

	IEnumerator resetTheTime(){
		yield return new WaitForSeconds (time);
		
		resetTime = false;

	}

    string MiglioraTempo(int tempo)
    {
        string secondi;
        // Example: 75 seconds gives 15 seconds and 1 minute, so "01:15"; 5 seconds gives "00:05".
        int secondiNum = tempo % 60;
        if (secondiNum < 10)
        {
            secondi = "0" + secondiNum;
        }

        else
        {
            secondi = secondiNum.ToString();
        }

        return "0" + tempo / 60 + ":" + secondi;


    }

	IEnumerator PlayAnimation(string s){

		yield return new WaitForSeconds (1f);
		anim.enabled = true;
		anim.Play (s);
	}

	IEnumerator VaiARisultati(){
		yield return new WaitForSeconds (2f);
		SceneManager.LoadScene ("RisultatiFree");

	}

	private void RequestBanner()
	{
		string adUnitId = "ca-app-pub-0000000000000000/0000000000";

		bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);
		
		AdRequest request = new AdRequest.Builder().Build();

		bannerView.LoadAd(request);

		
	}

}
