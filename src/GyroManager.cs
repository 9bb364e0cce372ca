/*
 * Runs the in-game guessing loop: it shows a word, detects a correct or wrong answer by tilting
 * the phone (or, without a gyroscope, by tapping a screen half), flashes the background, and
 * records correct words in PlayerPrefs. Start reads the mode from "modalita" (0 arcade, 2 free,
 * any other value mime) and loads either the chosen category's words or, in free mode, the single
 * stored word. The shared resetTime flag debounces input: each answer sets it, and resetTheTime
 * clears it after time seconds. In free mode a correct answer ends the game through the countdown
 * script instead of drawing a new word.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;

public class GyroManager : MonoBehaviour
{
	private Gyroscope gyro;
	public Image Bg;
	public Color Corretta;
	public Color Sbagliata;
	public Color Base;

	public Text parola;
	public Text testononusare;
	public AudioSource audiocorr;
	public AudioSource audiobad;
	public Image corr;
	public Image bad;
	public Button esci;
	public Text esciText;

  Categoria selected;
  int type;
  int numCat;

  private List<Parola> Parole;
  public CountDown cdScript;
  public GoogleAnalyticsV3 googleAnalytics;


  public float time = 2f;
	/// <summary>
	/// Starts true, so no answer registers until the first resetTheTime started in Start finishes,
	/// 2 s by default.
	/// </summary>
	private bool resetTime = true;

  /// <summary>
  /// Words already shown in this cycle; GeneraParola empties it once every word has been used.
  /// </summary>
  private List<string> ParoleUsate = new List<string>();


  void Start()
  {
    type = PlayerPrefs.GetInt("modalita");
    if (type != 2) {

      // Clears the previous round's results, so AggiungiACorrette starts a new list.
      PlayerPrefs.DeleteKey("CorretteNum");
      PlayerPrefs.DeleteKey("Corrette");

      Screen.sleepTimeout = SleepTimeout.NeverSleep;

      if(SystemInfo.supportsGyroscope)
      {
        gyro = Input.gyro;
        gyro.enabled = true;
      }

      // Without a gyroscope, the corr and bad images are shown to match the two touch halves
      // handled in Update.
      if(!SystemInfo.supportsGyroscope)
      {
        corr.enabled = true;
        bad.enabled = true;
      }

      GameObject g = GameObject.Find("CategorieObject");

      // Mode 0 reads the arcade list and any other non-free mode reads the mime list, both taken
      // from GetJson on the scene object named CategorieObject.
      if (type == 0) {
        numCat = PlayerPrefs.GetInt("selectedCatArcade");
        selected = g.GetComponent<GetJson>().arcade[numCat];
      } else {
        numCat = PlayerPrefs.GetInt("selectedCatMimo");
        selected = g.GetComponent<GetJson>().mimo[numCat];
      }

      Parole = selected.listaParole;

      GeneraParola();

      StartCoroutine(resetTheTime());
  } else {
    Screen.sleepTimeout = SleepTimeout.NeverSleep;


    if(SystemInfo.supportsGyroscope)
    {
      gyro = Input.gyro;
      gyro.enabled = true;
    }

    // Free mode has no word list and Parole stays null here; every path reachable in this mode
    // skips GeneraParola.
    parola.text = PlayerPrefs.GetString("ParolaFree");

    StartCoroutine(resetTheTime());
}
LogAnalytics();
}

void Update()
{
  //Reading the attitude of the gyroscope
  if(SystemInfo.supportsGyroscope)
  {
    if (type != 2) {
      // Correct when quaternion z and w both lie within ±0.2. RispostaCorretta sets resetTime
      // before its first yield, so the wrong-answer check below cannot also fire in the same
      // frame.
      if (gyro.attitude.z <= 0.2f && gyro.attitude.w <= 0.2f && gyro.attitude.z >= -0.2f && gyro.attitude.w >= -0.2f && !resetTime)
      {
        StartCoroutine(RispostaCorretta());
        StartCoroutine(resetTheTime());
      }

      // Wrong when quaternion x and y both lie within ±0.2.
      if (gyro.attitude.x <= 0.2f && gyro.attitude.y <= 0.2f && gyro.attitude.x >= -0.2f && gyro.attitude.y >= -0.2f  && !resetTime)
      {
        StartCoroutine(RispostaSbagliata());
        StartCoroutine(resetTheTime());
      }
    } else {
      if (gyro.attitude.z <= 0.2f && gyro.attitude.w <= 0.2f && gyro.attitude.z >= -0.2f && gyro.attitude.w >= -0.2f && !resetTime)
      {
        StartCoroutine(RispostaCorretta());
        StartCoroutine(resetTheTime());
      }
    }
  }
  //touchScreen as backup check
  if(!SystemInfo.supportsGyroscope)
  {
    for(int i = 0; i < Input.touchCount; i++)
    {
      Touch touch = Input.GetTouch(i);
      if(touch.phase == TouchPhase.Began)
      {
        if (type != 2) {
          // Left half is correct and right half is wrong; a touch exactly at the integer-halved
          // Screen.width counts as neither. Several touches beginning in one frame give one
          // answer, because the first sets resetTime.
          if (touch.position.x < Screen.width/2 && !resetTime)
          {
            StartCoroutine(RispostaCorretta());
            StartCoroutine(resetTheTime());
          }
          if (touch.position.x > Screen.width/2 && !resetTime)
          {
            StartCoroutine(RispostaSbagliata());
            StartCoroutine(resetTheTime());
          }
        } else if (!resetTime) {
          StartCoroutine(RispostaCorretta());
          StartCoroutine(resetTheTime());
        }
      }
    }
  }
}

/// <summary>
/// Builds a comma-separated list plus a count, e.g. "cane" then "gatto" store "cane, gatto" and 2.
/// </summary>
private void AggiungiACorrette(string s) {
  if (!PlayerPrefs.HasKey("Corrette")) {
    PlayerPrefs.SetString("Corrette", s);
    PlayerPrefs.SetInt("CorretteNum", 1);
  } else {
    PlayerPrefs.SetString("Corrette", PlayerPrefs.GetString("Corrette") + ", " + s);
    PlayerPrefs.SetInt("CorretteNum", PlayerPrefs.GetInt("CorretteNum") + 1);
  }
}

private IEnumerator RispostaCorretta()
{
  // Records the displayed lowercase text before GeneraParola replaces it.
  AggiungiACorrette(parola.text);

  Handheld.Vibrate();
  // Sound plays only while the "music" pref is 0.
  if (PlayerPrefs.GetInt("music") == 0) {
    audiocorr.Play();
  }
  float elapsedTime = 0f;
  resetTime = true;
  Bg.color = Corretta;
  if (type != 2) {
    GeneraParola();
  } else {
    cdScript.FineGioco();
  }
  // Fades from the answer colour back to Base over the same time used as the debounce period.
  while(elapsedTime < time)
  {
    Bg.color = Color.Lerp(Corretta, Base, (elapsedTime/ time));
    elapsedTime += Time.deltaTime;
    yield return null;

  }


}

private IEnumerator RispostaSbagliata()
{
  Handheld.Vibrate();

  if (PlayerPrefs.GetInt("music") == 0) {
    audiobad.Play();
  }

  float elapsedTime = 0f;
  resetTime = true;
  Bg.color = Sbagliata;
  GeneraParola();

  while(elapsedTime < time)
  {
    Bg.color = Color.Lerp(Sbagliata, Base, (elapsedTime / time));
    elapsedTime += Time.deltaTime;
    yield return null;
  }

}

/// <summary>
/// Only one is pending at a time, since answers that would start another are blocked while
/// resetTime is true.
/// </summary>
private IEnumerator resetTheTime()																							//Method to debounce
{
  yield return new WaitForSeconds(time);
  resetTime = false;
}


private void GeneraParola() {
  bool check = true;
  int idx = 0;
  Parola selectedParola = new Parola(string.Empty, string.Empty);
  // Once every word has been shown, the history restarts so drawing can continue.
  if (Parole.Count == ParoleUsate.Count){
    ParoleUsate.Clear();
  }
  // Redraws indexes from 0 to Count-1 until the word is not yet in ParoleUsate.
  while (check) {
    idx = Random.Range(0,Parole.Count);
    selectedParola = Parole[idx];
    check = CheckParola(selectedParola.parola);
  }
  // The tabu text is shown only in arcade mode.
  if (type == 0) {
    testononusare.text = selectedParola.tabu.ToLower();
  }
  Debug.Log(idx + " " + selectedParola + " " + Parole.Count);
  // History keeps the original spelling, while the label shows lowercase.
  ParoleUsate.Add(selectedParola.parola);
  parola.text = selectedParola.parola.ToLower();
}

private bool CheckParola(string parola) {
  if (ParoleUsate.Contains(parola)) {
    return true;
  }
  return false;
}

private void logScreen(string nomeVista) {
  googleAnalytics.LogScreen(nomeVista);
}

private void LogAnalytics() {

  int type = PlayerPrefs.GetInt("modalita");
  // Mode 0, 1 and 2 map in order to the logged screen name.
  string[] modalita = {"Gioco Arcade", "Gioco Mimo", "Gioco Free"};
  logScreen(modalita[type]);
}

public void Exit() {
  string s = esciText.text;
  // Two-step exit: the first press sets the label to "esci", and a press while it reads "esci"
  // clears the round's results and loads Preparati.
  if (s != "esci") {
    esciText.text = "esci";
  } else {
    PlayerPrefs.DeleteKey("Corrette");
    PlayerPrefs.DeleteKey("CorretteNum");
    SceneManager.LoadScene("Preparati");
  }
}
}
