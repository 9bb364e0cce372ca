/*
 * Slides the RectTransform's anchored position from startMarker to endMarker with quintic easing.
 * Start snaps it to startMarker and begins the motion deltaDelay seconds later. The referenced
 * Tween is disabled once the position equals endMarker.
 */
using UnityEngine;
using System.Collections;

public class Tween : MonoBehaviour {

	public Vector3 startMarker;
	public Vector3 endMarker;
	public float deltaDelay;
	public float animTime;
	private float speed;
	private float startTime;
	private float journeyLength;
	private bool animGo = false;
	private RectTransform rt;
	public Tween tween;

	// Use this for initialization
	IEnumerator Start ()
	{
		rt = GetComponent<RectTransform>();

		rt.anchoredPosition3D = startMarker; // resets to start position

		yield return new WaitForSeconds (deltaDelay);

		startTime = Time.time;
		journeyLength = Vector3.Distance(startMarker,endMarker);
		speed = journeyLength / animTime;
		animGo = true;	
	}

	void Update () {
		float distCovered = (Time.time - startTime) * speed;
		// Until the delay ends, animGo is false and this fraction is ignored. Afterwards
		// Vector3.Lerp clamps it, so the position settles on endMarker and the check below
		// succeeds.
		float fracJourney = distCovered / journeyLength;
		//Smooth movement, thanks Ken Perlin
		fracJourney = fracJourney * fracJourney * fracJourney * (fracJourney * (6f * fracJourney - 15f) + 10f);



		if (animGo == true) {
			rt.anchoredPosition3D = Vector3.Lerp(startMarker,endMarker, fracJourney);
		}

		if (rt.anchoredPosition3D == endMarker) {
			tween.enabled = false;
		}

	}
}
