/*
 * Moves the RectTransform's anchored position from startMarker to endMarker with quintic easing,
 * starting deltaDelay seconds after Start. The referenced Tweendue is disabled on arrival. The
 * position is not reset during the delay.
 */
using UnityEngine;
using System.Collections;

public class Tweendue : MonoBehaviour {

	public Vector3 startMarker;
	public Vector3 endMarker;
	public float deltaDelay;
	public float animTime;
	private float speed;
	private float startTime;
	private float journeyLength;
	private bool animGo = false;
	private RectTransform rt;
	public Tweendue tween;

	// Use this for initialization
	IEnumerator Start ()
	{
		rt = GetComponent<RectTransform>();

		yield return new WaitForSeconds (deltaDelay);

		startTime = Time.time;
		journeyLength = Vector3.Distance(startMarker,endMarker);
		// Speed is distance per second, so dividing by journeyLength in Update reduces the
		// fraction to elapsed time over animTime.
		speed = journeyLength / animTime;
		animGo = true;	
	}

	void Update () {
		float distCovered = (Time.time - startTime) * speed;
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
