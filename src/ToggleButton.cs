using UnityEngine;
using UnityEngine.UI;


public class ToggleButton : MonoBehaviour {

	public Text control; //per leggere se il testo è enable o no
	public Button bottone; //per leggere e disbilita l'interactible
	public Text parola;  //per leggere il testo

	// Update is called once per frame
	void Update () {
		// Checked every frame, so the button locks while control is enabled and unlocks as soon as
		// it is not.
		if (control.enabled == true) {
			bottone.interactable = false;
		}

		if (control.enabled != true) {
			bottone.interactable = true;
		}
	}

	/// <summary>
	/// Overwrites any word saved earlier under "ParolaFree".
	/// </summary>
	public void SetParolaFree() {
		//Salvo la parola che appare nel bottone per poi richiamarlo nella schermata playcorrette
		PlayerPrefs.SetString("ParolaFree", parola.text);
	}

}
