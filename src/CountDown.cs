using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

/// <summary>
/// The round's clock: counts down from "tempo" seconds in arcade and mimo and up in free mode.
/// FineGioco ends the round once, at 0 or when GyroManager calls it.
/// </summary>
public class CountDown : MonoBehaviour {

	public UnityEngine.UI.Text tempo;
	public Animator anim;
	private float timeRemaining;
	private int type;
	private bool timeGo = true;

	// Use this for initialization
	void Start () {

		type = PlayerPrefs.GetInt ("modalita");

		if (type != 2) {
			timeRemaining = PlayerPrefs.GetInt ("tempo");
		}

	}

	// Update is called once per frame
	void Update () {

		if (timeGo) {
			if (type != 2) {
				timeRemaining -= Time.deltaTime;

				if (timeRemaining < 0) {
					timeRemaining = 0;
				}
			} else {
				timeRemaining += Time.deltaTime;
			}

			tempo.text = Mathf.Round (timeRemaining).ToString ();

			if (type != 2 && timeRemaining <= 0) {
				FineGioco ();
			}
		}

	}

	public void FineGioco() {

		if (timeGo) {
			timeGo = false;

			// In free mode the rounded seconds are what ParserRisultati reads.
			if (type == 2) {
				PlayerPrefs.SetInt ("tempoFree", (int)Mathf.Round (timeRemaining));
			}

			StartCoroutine (PlayAnimation ("FineGiocoEntrata"));
			StartCoroutine (VaiARisultati ());
		}

	}

	IEnumerator PlayAnimation(string s){

		yield return new WaitForSeconds (1f);
		anim.enabled = true;
		anim.Play (s);
	}

	IEnumerator VaiARisultati(){
		// Results load 2 s after the end, 1 s after the end animation starts.
		yield return new WaitForSeconds (2f);

		if (type == 2) {
			SceneManager.LoadScene ("RisultatiFree");
		} else {
			SceneManager.LoadScene ("Risultati");
		}
	}

}
