/*
 * Waits deltaDelay seconds after the object starts, then loads the MainMenu scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class SplashScript : MonoBehaviour {

	public float deltaDelay = 5.00f;
	// Use this for initialization
	IEnumerator Start ()
	{
		yield return new WaitForSeconds (deltaDelay);
		SceneManager.LoadScene ("MainMenu");
	}

	void Update () {

	}

}
