/*
 * Scales the RectTransform's localScale from startMarker to endMarker over animTime seconds with
 * quintic easing. The scaling begins deltaDelay seconds after Start, and the referenced TweenScale
 * is disabled when the scale equals endMarker.
 */
using UnityEngine;
using System.Collections;

public class TweenScale : MonoBehaviour {

	public Vector3 startMarker;
	public Vector3 endMarker;
	public float deltaDelay;
	public float animTime;
	private float speed;
	private float startTime;
	private float journeyLength;
	private bool animGo = false;
	private RectTransform rt;
	public TweenScale tweenscale;

	// Use this for initialization
	IEnumerator Start ()
	{
		rt = GetComponent<RectTransform>();

		yield return new WaitForSeconds (deltaDelay);

		startTime = Time.time;
		// The journey length is 1, so the fraction is elapsed time over animTime. With animTime 2,
		// one second gives 0.5.
		journeyLength = 1.00f;
		speed = 1.00f / animTime;
		animGo = true;	
	}

	void Update () {
		float distCovered = (Time.time - startTime) * speed;
		float fracJourney = distCovered / journeyLength;
		//Smooth movement, thanks Ken Perlin
		fracJourney = fracJourney * fracJourney * fracJourney * (fracJourney * (6f * fracJourney - 15f) + 10f);


		if (animGo == true) {
			rt.localScale = Vector3.Lerp(startMarker,endMarker, fracJourney);
		}

		if (rt.localScale == endMarker) {
			tweenscale.enabled = false;
		}

	}
}
