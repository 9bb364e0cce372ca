/*
 * After a startup delay, scales the RectTransform back and forth between two scales, and holds
 * whenever the linked tween is enabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ScaleLoop : MonoBehaviour
{
	public float deltaDelay;
	public float speed;

	private float timer;
	private bool animGo;
	public TweenScale tween;
	public Vector3 startMarker;


	public Vector3 endMarker;


	private RectTransform rt;

	IEnumerator Start()
	{
		rt = GetComponent<RectTransform>();
		yield return new WaitForSeconds(deltaDelay);
		animGo = true;
	}

	void Update()
	{
		// timer also runs during the delay, and PingPong(timer*speed, 1) makes one round trip
		// every 2/speed seconds.
		timer += Time.deltaTime;
		if(animGo && !tween.enabled)
		{
			rt.localScale = Vector3.Lerp(startMarker, endMarker, Mathf.PingPong(timer*speed, 1));
		}
	}
}
