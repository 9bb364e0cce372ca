/*
 * Button handlers that load a scene after a configurable delay, either the fixed scene s or one
 * chosen from the stored game mode.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneLoader : MonoBehaviour
{
	public float delay;
	public string s;


public void ChangeToScene()
{
  StartCoroutine(ChangeScene(s, delay));
}

public void ChangeResScene()
{
  StartCoroutine(ResChangeScene(delay));
}


IEnumerator ChangeScene(string s, float delay)
{
  yield return new WaitForSeconds(delay);
  SceneManager.LoadScene(s);
}

IEnumerator ResChangeScene(float delay)
{
  yield return new WaitForSeconds(delay);

  // The mode is read only after the delay; values 0, 1 and 2 all open SelectCategory, and any
  // other value loads no scene.
  if (PlayerPrefs.GetInt("modalita") == 0) {
    SceneManager.LoadScene("SelectCategory");
  }

  if (PlayerPrefs.GetInt("modalita") == 1) {
    SceneManager.LoadScene("SelectCategory");
  }

  if (PlayerPrefs.GetInt("modalita") == 2) {
    SceneManager.LoadScene("SelectCategory");
  }
}

}
