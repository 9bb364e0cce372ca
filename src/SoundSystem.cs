using UnityEngine;
using UnityEngine.UI;

public class SoundSystem : MonoBehaviour {

	public Image img;
	public Sprite nosound;
	public Sprite sound;



	// IMPOSTO SUONO NELLO START

	void Start () {
		// imposto a 0 le corrette cosi non mi rimane "una cicca"
		PlayerPrefs.DeleteKey("CorretteNum");
		PlayerPrefs.DeleteKey("Corrette");

		// A missing "music" key reads as 0, so on first launch the sound icon shows.
		if (PlayerPrefs.GetInt("music") == 1) {
			img.sprite = nosound;
		}
		else {
			img.sprite = sound;
		}
	}


	// CAMBIO IL BOTTONE E IMPOSTO LA MUSICA

	public void ToggleMusic() {

		if (PlayerPrefs.GetInt("music") == 1) {
			PlayerPrefs.SetInt("music", 0);

			img.sprite = sound;
		}

		else {
			// Vibrates only when switching to 1, the state that shows the nosound icon.
			PlayerPrefs.SetInt("music", 1);

			img.sprite = nosound;
			//vibrazione
			Handheld.Vibrate();

		}
	}


}
