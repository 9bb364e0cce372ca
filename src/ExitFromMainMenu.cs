/*
 * Each button handler saves the chosen mode under "modalita" (0, 1 or 2), which the preparation
 * screen reads, then loads "SelectCategory" after a 0.8 second delay.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class ExitFromMainMenu : MonoBehaviour {



    // Use this for initialization
    void Start() {



    }


    public void ExitToArcade() {

        PlayerPrefs.SetInt("modalita", 0);

        StartCoroutine(ChangeScene("SelectCategory", 0.8f));

    }

    public void ExitToMimo() {

        PlayerPrefs.SetInt("modalita", 1);

        StartCoroutine(ChangeScene("SelectCategory", 0.8f));

    }

    public void ExitToFree() {

        PlayerPrefs.SetInt("modalita", 2);

        StartCoroutine(ChangeScene("SelectCategory", 0.8f));

    }

    /// <summary>
    /// The coroutine runs on this object, so the scene loads only if the object stays active
    /// through the delay.
    /// </summary>
    IEnumerator ChangeScene(string s, float delay) {
        yield return new WaitForSeconds(delay);

        SceneManager.LoadScene(s);

    }
}
