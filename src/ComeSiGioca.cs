/*
 * Drives a three-page how-to-play panel. An integer state from 1 to 3 indexes parallel arrays of
 * page texts, button labels and step captions, and also chooses each page's picture and people
 * sprite. Start plays the panel's entry animation only when the "sawOnboarding" key is absent from
 * PlayerPrefs, then draws page 1. next moves forward one page and, on page 3, stores the key and
 * plays the exit animation; reset returns to page 1.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ComeSiGioca : MonoBehaviour
{
    public Sprite img1;
    public Sprite img2;
    public Sprite img3;

    public Sprite people1;
    public Sprite people2;

    public Image image;
    public Image people;

    public Text testo;
    public Text nextTesto;
    public Text step;

    public GameObject go;

    /// <summary>
    /// steps, testi and nexts must each hold three entries, because setupUI reads them at index
    /// state minus one.
    /// </summary>
    private string[] steps = { "step 01", "step 02", "step 03" };

    string[] testi =
    {"Ciao! Giocare a Infronte e’ facilissimo: scegli una categoria e leggi sempre le regole scritte in alto.",
    "Posiziona il telefono sulla fronte e mettiti davanti ai tuoi amici. Il loro scopo sara' quello di aiutarti ad indovinare le parole.",
    "Ogni volta che indovini una parola ruota lo smartphone in basso, se non riesci ad indovinarla e vuoi passare ruotalo verso l’alto. Piu' semplice di cosi'! Buon divertimento!"
    };

    string[] nexts = { "avanti", "avanti", "fine" };

    int state = 1;

    // Start is called before the first frame update
    void Start()
    {
        if (!PlayerPrefs.HasKey("sawOnboarding"))
        {
            go.GetComponent<Animations>().PlayAnimation("HowToPanelIn");
        }

        setupUI();
    }

    public void reset()
    {
        state = 1;
        setupUI();
    }

    public void next()
    {
        switch (state)
        {
            case 1:
                state = 2;
                setupUI();
                break;
            case 2:
                state = 3;
                setupUI();
                break;
            case 3:
                // Any stored value works, since Start only checks whether the key exists.
                PlayerPrefs.SetString("sawOnboarding", "done");
                go.GetComponent<Animations>().PlayAnimation("HowToPanelOut");
                // state stays at 3, so each later call saves the key and plays the exit animation
                // again.
                break;
        }
    }

    void setupUI()
    {
        testo.text = testi[state - 1].ToLower();
        nextTesto.text = nexts[state - 1];
        step.text = steps[state - 1];
        image.sprite = getImg(state);
        // Resizes the Image to the new sprite's own pixel size, so each page's picture keeps its
        // dimensions.
        image.SetNativeSize();
        switch (state)
        {
            case 1:
                // A clear color hides the people image on page 1 but keeps its last sprite.
                people.color = Color.clear;
                break;
            case 2:
                people.color = Color.white;
                people.sprite = people1;
                break;
            case 3:
                people.color = Color.white;
                people.sprite = people2;
                break;

        }
    }

    Sprite getImg(int i)
    {
        switch (i)
        {
            case 1:
                return img1;
            case 2:
                return img2;
            case 3:
                return img3;
            default:
                // Any value other than 2 or 3 falls back to the first picture.
                return img1;
        }
    }

}
