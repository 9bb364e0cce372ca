using UnityEngine;

public class Animations : MonoBehaviour {

	/// <summary>
	/// Enables the Animator of this object and plays the named state.
	/// </summary>
	public void PlayAnimation(string s) {
		Animator anim = GetComponent<Animator>();
		anim.enabled = true;
		anim.Play(s);
	}
}
