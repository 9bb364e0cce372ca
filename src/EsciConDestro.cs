using UnityEngine;

public class EsciConDestro : MonoBehaviour {

	// Use this for initialization
	void Start () {

		// Keeps this back-key handler alive across scene loads.
		DontDestroyOnLoad (gameObject);

	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape)) {
			Application.Quit();
		}

	}

}
