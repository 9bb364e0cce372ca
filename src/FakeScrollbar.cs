/*
 * Finds the object tagged "Scrollbar" and sets its Scrollbar size to 0 at Start and again 0.02
 * seconds later, so the size is 0 once that delay has passed.
 */
using UnityEngine;
using System.Collections;

public class FakeScrollbar : MonoBehaviour
{

	private GameObject allScrollbar;

	// Use this for initialization
	void Start ()
	{
		allScrollbar = GameObject.FindGameObjectWithTag ("Scrollbar");
		allScrollbar.GetComponent<UnityEngine.UI.Scrollbar> ().size = 0;
		StartCoroutine (ScrollBarFix ());
	}

	IEnumerator ScrollBarFix ()
	{
		yield return new WaitForSeconds (0.02f);
		allScrollbar.GetComponent<UnityEngine.UI.Scrollbar> ().size = 0;
	}
}
