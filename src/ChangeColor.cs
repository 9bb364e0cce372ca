/*
 * Fades the attached Image from color A to color B over animTime seconds once startAnimation is
 * called; Start caches the Image and sets it to A, so it must have run before the fade begins.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangeColor : MonoBehaviour {

	private Image rt;
	public Color A;
	public Color B;
	public float animTime;
	private float speed;
	private float startTime;
	private float journeyLength;
	private bool animGo = false;

	void Start ()
	{
		rt = GetComponent<Image>();
		rt.color = A;
	}

	public void startAnimation() {

		startTime = Time.time;
		journeyLength = 1f;
		speed = 1f / animTime;
		animGo = true;
	}


	void Update () {
		float distCovered = (Time.time - startTime) * speed;
		// Color.Lerp clamps the eased fraction to 0..1, so the color stays at B after animTime.
		float fracJourney = distCovered / journeyLength;
		//Smooth movement, thanks Ken Perlin
		fracJourney = fracJourney * fracJourney * fracJourney * (fracJourney * (6f * fracJourney - 15f) + 10f);


		if (animGo == true) {
			rt.color = Color.Lerp(A, B, fracJourney);
		}

	}
}
