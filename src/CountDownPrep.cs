/*
 * Shows the chosen category before a round and counts down to the game scene. Start reads the mode
 * saved under "modalita" and fills in the title and rules. Update subtracts frame time while
 * timeGo is set. OnGUI rounds the remainder into remTime and loads "GiocoArcade" once it reaches
 * 0.5 or less. StartGame hides the prompt and starts a three-beat cue.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

public class CountDownPrep : MonoBehaviour {

	public float timeRemaining = 20;
	private int type;
	public UnityEngine.UI.Text tempo;
	public UnityEngine.UI.Text sparire;
	private int remTime;
	public bool timeGo = true;
	public UnityEngine.AudioSource audios;
	public UnityEngine.UI.Image toHome;
	public UnityEngine.UI.Image tap;
	public UnityEngine.UI.Text titoloCat;
	public UnityEngine.UI.Text descCat;
	private List<Categoria> selected;
	private string pf;

	// Use this for initialization
	void Start () {
	
		type = PlayerPrefs.GetInt ("modalita");

		var find = GameObject.Find ("CategorieObject");

		if (type == 0) {

			selected = find.GetComponent<GetJson> ().arcade;
			pf = "selectedCatArcade";

			// The saved index must lie within the list's range, or the lookup throws.
			int index = PlayerPrefs.GetInt (pf);

			titoloCat.text = selected [index].nome.ToLower();
			descCat.text = selected [index].rules.ToLower();

		} else if (type == 1) {

			selected = find.GetComponent<GetJson> ().mimo;
			pf = "selectedCatMimo";

			int index = PlayerPrefs.GetInt (pf);

			titoloCat.text = selected [index].nome.ToLower();
			descCat.text = selected [index].rules.ToLower();

		} else {
		
			titoloCat.text = "free";
			descCat.enabled = false;

		}

	}
	
	// Update is called once per frame
	void Update () {

		if (timeGo) {
			timeRemaining -= Time.deltaTime;

			// remTime is written in OnGUI, so the text shows the value rounded on the previous
			// pass.
			tempo.text = remTime.ToString ();
		}
		
	}

	void OnGUI() {
		if (timeRemaining > 0.5 && timeGo) {

			// Example: 3.4 seconds left rounds to 3. Mathf.Round sends halves to the even number,
			// so 2.5 shows 2.
			remTime = ( int )Mathf.Round(timeRemaining);

		}

		else if (timeGo) {
					
			SceneManager.LoadScene("GiocoArcade");
		}


	}


	public void StartGame() {
	
		timeGo = true;

		sparire.text = string.Empty;
		tap.enabled = false;
		toHome.enabled = false;
		titoloCat.enabled = false;
		descCat.enabled = false;
		StartCoroutine (Suoni ());

	}

	IEnumerator Suoni() {


		// A music value of 1 gives three vibrations a second apart, 0 gives three plays of audios,
		// and any other value gives neither.
		if (PlayerPrefs.GetInt ("music") == 1) {
			Handheld.Vibrate (); 
			yield return new WaitForSeconds (1f);
			Handheld.Vibrate (); 
			yield return new WaitForSeconds (1f);
			Handheld.Vibrate (); 



		}

		if (PlayerPrefs.GetInt ("music") == 0) {

			audios.Play ();  
			yield return new WaitForSeconds (1f);
			audios.Play ();  
			yield return new WaitForSeconds (1f);
			audios.Play ();  
		}

	}


}
