/*
 * Animates the play button when pressed, moving and enlarging it while swapping its colour and
 * sprite, then loads Preparati once the animation has run.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;

public class PlayPrep : MonoBehaviour
{
	public Image play;
  private RectTransform playrt;
  private Image playimg;
  public Sprite nosprite;
  public Color col;

void Start () {
playrt = play.GetComponent<RectTransform>();
playimg = play.GetComponent<Image>();
}

public void PlayGame()
{
	// Both animations start from the current position and scale, and the 0.7 s scene change comes
	// after their full 0.2 s and 0.5 s runs.
	StartCoroutine(MoveImage(playrt, 0.2f, playrt.anchoredPosition3D, new Vector3(10, -10, 0), 0));
  StartCoroutine(ScaleImage(playrt, 0.5f, playrt.localScale, new Vector3(5, 8, 1), 0));
  playimg.color = col;
  playimg.sprite = nosprite;

  StartCoroutine(ChangeScene("Preparati", 0.7f));
}

  private IEnumerator MoveImage(RectTransform img, float time, Vector3 startPos, Vector3 endPos, float delay)
  {
    float elapsedTime = 0f;
    yield return new WaitForSeconds(delay);
    while(elapsedTime < time)
    {
      // The fraction elapsed/time grows each frame, so the motion lasts time seconds whatever the
      // frame rate.
      img.anchoredPosition3D = Vector3.Lerp(startPos, endPos, (elapsedTime/ time));
      elapsedTime += Time.deltaTime;
      yield return null;
    }
  }

  private IEnumerator ScaleImage(RectTransform img, float time, Vector3 startPos, Vector3 endPos, float delay)
  {
    float elapsedTime = 0f;
    yield return new WaitForSeconds(delay);
    while(elapsedTime < time)
    {
      img.localScale = Vector3.Lerp(startPos, endPos, (elapsedTime/ time));
      elapsedTime += Time.deltaTime;
      yield return null;
    }
  }

  IEnumerator ChangeScene(string sc, float delay)
  {
    yield return new WaitForSeconds(delay);
    SceneManager.LoadScene(sc);
  }
}
