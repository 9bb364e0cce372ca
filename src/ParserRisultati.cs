/*
 * Shows the end-of-round result and picks a rating sprite. In arcade and mime modes it reads the
 * correct-word count and round length, clears the stored results, and rates by words per minute;
 * in free mode it reports how long the word took and rates by elapsed minutes.
 */
using UnityEngine;
using UnityEngine.UI;

public class ParserRisultati : MonoBehaviour {

public Text ParoleCorrette;
public Sprite[] images;
public Image image;

float[] freeSteps = {1f, 2f, 3.5f, 5f, 7f, 9.5f, 12f};
int[] armiSteps = {5, 6, 7, 8, 9, 10, 11, 12};

void Start () {
	int type = PlayerPrefs.GetInt("modalita");

	if (type != 2) {
  int tempo = PlayerPrefs.GetInt("tempo") / 60;
  int numParole = PlayerPrefs.GetInt("CorretteNum");

  PlayerPrefs.DeleteKey("CorretteNum");

  string tempoRes = tempo == 1 ? "minuto" : "minuti";
  string parRes = numParole == 1 ? "parola" : "parole";


  ParoleCorrette.text = numParole.ToString() + " " + parRes + " in " + tempo + " " + tempoRes;
  PlayerPrefs.DeleteKey("Corrette");

  parseScore(tempo, type, numParole);
} else {
  int tempo = PlayerPrefs.GetInt("tempoFree");


  string parolona = PlayerPrefs.GetString("ParolaFree");

  // tempo / 60 is integer division before rounding, so 125 seconds gives 2 minutes here and 5
  // seconds below.
  float minutiNum = Mathf.Round(tempo / 60);
  string minuti = minutiNum == 0f ? string.Empty : minutiNum == 1f ? minutiNum + " minuto " : minutiNum + " minuti ";
  int secondiNum = tempo % 60;
  string secondi = secondiNum == 0 ? string.Empty : secondiNum == 1 ? secondiNum + " secondo " : secondiNum + " secondi ";

  	ParoleCorrette.text = "hai indovinato la parola " + parolona + " in " + minuti + secondi;
  parseScore(tempo, type);
}
}

private void parseScore(int tempo, int type, int numParole = 0) {
  if (type != 2) {
    bool check = false;
    int index = 0;
    while (index < armiSteps.Length && !check) {
      Debug.Log(tempo + " " + armiSteps[index] * tempo + " " + index + " " + numParole);
      // Stops at the first threshold step*minutes above the count; e.g. 2 minutes and 15 words:
      // 10, 12 and 14 pass, 16 stops at index 3, showing images[2].
      if (armiSteps[index] * tempo > numParole) {
        check = true;
      } else {
        index ++;
      }
    }
    image.sprite = images[Mathf.Max(index - 1, 0)];
    image.SetNativeSize();
  } else {
    bool check = false;
    int index = 0;
    while (index < freeSteps.Length && !check) {
      Debug.Log(tempo/60f);
      if (freeSteps[index] > tempo/60f) {
        check = true;
      } else {
        index ++;
      }
    }
    // Faster guesses give higher indexes: 200 seconds (3.33 min) stops at 3.5, index 2, so u is 5;
    // u spans 0 to 7.
    int u = freeSteps.Length - index;
    image.sprite = images[u];
    image.SetNativeSize();
  }

}
}
