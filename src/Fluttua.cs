/*
 * After a startup delay, moves the RectTransform back and forth between two anchored positions,
 * and holds still whenever the linked tween is enabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Fluttua : MonoBehaviour
{
	public float deltaDelay;
	public float speed;

	private float timer;
	private bool animGo;
	public Tween tween;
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
		// every 2/speed seconds, e.g. 4 s at speed 0.5.
		timer += Time.deltaTime;
		if(animGo && !tween.enabled)
		{
			rt.anchoredPosition3D = Vector3.Lerp(startMarker, endMarker, Mathf.PingPong(timer*speed, 1));
		}
	}
}
