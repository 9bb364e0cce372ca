/*
 * Builds the category-selection screen for the game mode saved in PlayerPrefs under "modalita".
 * Modes 0 and 1 lay out a horizontal row of cards from category lists held by a GetJson component
 * on "CategorieObject", while mode 2 shows a free-text input and hides the time buttons. Start
 * seeds default prefs, picks the list, path prefix and pref key for the mode, then builds the UI
 * and logs the screen. Card clicks go through setSelected, which saves the chosen index and moves
 * the highlight, and setTempo saves the round length and redraws the time buttons. logCategoria
 * reads those saved choices back and sends them as an analytics event.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
using System.IO;
using System.Collections.Generic;

public class setupCategorie : MonoBehaviour {

    public Text titoloUI;
    public Text sottotitoloUI;
    public GameObject catPrefab;
    public GameObject parent;
    public ScrollRect scrollRect;
    public Animator anim;

    /// <summary>
    /// Indexes titolo and sottotitolo, so only 0 to 2 work; any other saved value throws in Start.
    /// </summary>
    int type;
    string prefix;
    /// <summary>
    /// PlayerPrefs key holding the selected card index for the current mode; left null in mode 2.
    /// </summary>
    string pf;
    string nomeVista;

    public Button tempo1;
    public Button tempo2;
    public Button tempo3;
    public Sprite[] sprite;
    public Sprite[] spriteOn;

    /// <summary>
    /// Assigned only in modes 0 and 1, and it also backs the index lookup in logCategoria.
    /// </summary>
    List<Categoria> selected;
    List<GameObject> cards = new List<GameObject>();

    public InputField freeInput;
    public Text inputPH;
    public Text inputText;
    public Image tempoImg;

    string[] titolo = {"arcade", "mimo","free"};
    string[] sottotitolo = {"parla urla o bisbiglia.\nma stai attento a non usare le parole proibite!",
    "mima, canticchia o usa il corpo.\nla tua unica regola: niente parole.",
    "fai le domande giuste. puoi ricevere solo si o no. pensi di farcela?"};

    public GoogleAnalyticsV3 googleAnalytics;
    public Button gioca;

    void Start () {
        anim.Play("EntraCategorie");
        StartCoroutine(removeAnim());
        if (!PlayerPrefs.HasKey("selectedCatArcade")){
            PlayerPrefs.SetInt("selectedCatArcade",0);
        }
        if (!PlayerPrefs.HasKey("selectedCatMimo")){
            PlayerPrefs.SetInt("selectedCatMimo",0);
        }
        // Seeding 60 means a first run shows the first time button as selected.
        if (!PlayerPrefs.HasKey("tempo")){
            PlayerPrefs.SetInt("tempo",60);
        }
        type = PlayerPrefs.GetInt("modalita");

        titoloUI.text = titolo[type];
        sottotitoloUI.text = sottotitolo[type];

        GameObject obj = GameObject.Find("CategorieObject");

        if (type == 0){
            selected = obj.GetComponent<GetJson>().arcade;
            prefix = "arcade/";
            pf = "selectedCatArcade";
             nomeVista = "Seleziona categoria Arcade";

        }else if (type == 1){
            selected = obj.GetComponent<GetJson>().mimo;
            prefix = "mimo/";
            pf = "selectedCatMimo";
            nomeVista = "Seleziona categoria Mimo";
        }else if (type == 2){
            freeInput.GetComponent<Image>().enabled = true;
            freeInput.enabled = true;
            inputPH.enabled = true;
            inputText.enabled =true;
            gioca.interactable = false;
            nomeVista = "Seleziona parola Free";
        }
        if (type != 2){
            setUpUI();
        }else{
            setupUIFree();
        }
        logScreen(nomeVista);

	}

    /// <summary>
    /// Turns the Animator off one second after Start plays the entry clip.
    /// </summary>
    IEnumerator removeAnim(){
        yield return new WaitForSeconds(1);
        anim.enabled = false;
    }

    void setUpUI(){
        int i = 0;
        // Content width is 1230 plus 710 per card, e.g. 3 categories give 1230 + 2130 = 3360.
        parent.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 1230 + selected.Count * 710);
        foreach (Categoria c in selected){
            GameObject newE = Instantiate(catPrefab);
            newE.transform.SetParent(parent.transform);
            newE.transform.localScale = new Vector3(1,1,1);
            newE.tag = "categoria";
            cards.Add(newE);
            // Cards start at x 960 and step by 710, so the third card (i = 2) sits at 2380.
            newE.transform.localPosition = new Vector3(960 + i * 710,-240,0);
            // Reads the image from persistent data under the mode prefix, e.g. "arcade/" + c.img +
            // ".jpg"; ReadAllBytes throws if the file is absent.
            string path = Path.Combine(Application.persistentDataPath, prefix + c.img + ".jpg");
            byte[] fileData = File.ReadAllBytes(path);
            Texture2D tex = new Texture2D(73,73);  
            // LoadImage resizes the texture to the decoded image, so the sprite rect below uses
            // the real image size, not 73x73.
            tex.LoadImage(fileData);
            newE.transform.GetChild(0).transform.GetChild(0).GetComponent<Image>().sprite = Sprite.Create(tex, new Rect(0,0,tex.width, tex.height),new Vector2(0.5f, 0.5f));
           // Copy of i so each click listener keeps its own card index instead of the loop
           // variable.
           int captured = i;
            newE.transform.GetChild(2).GetComponent<Button>().onClick.AddListener(() => {
            setSelected(captured);
            });
           newE.transform.GetChild(3).GetComponent<Text>().text = c.nome.ToLower();

            // Child 1 is the highlight image; only the card matching the saved index starts white.
            if (captured == PlayerPrefs.GetInt(pf)){
                newE.transform.GetChild(1).GetComponent<Image>().color = Color.white;
            }
            i = i + 1;

        }
        setUpTempo();
    }


    void setupUIFree(){
        tempo1.GetComponent<Image>().enabled = false;
        tempo2.GetComponent<Image>().enabled = false;
        tempo3.GetComponent<Image>().enabled = false;
        tempoImg.GetComponent<Image>().enabled = false;
    }

    void setUpTempo(){
        // Only 60, 120 and 180 light a button; any other value leaves all three on their off
        // sprite.
        int tempo = PlayerPrefs.GetInt("tempo");
        tempo1.GetComponent<Image>().sprite = sprite[0];
        tempo2.GetComponent<Image>().sprite = sprite[1];
        tempo3.GetComponent<Image>().sprite = sprite[2];

        if (tempo == 60){
            print("tempo1 on");
            tempo1.GetComponent<Image>().sprite = spriteOn[0];
        }
        if (tempo == 120){
            print("tempo2 on");
            tempo2.GetComponent<Image>().sprite = spriteOn[1];
        }
        if (tempo == 180){
            print("tempo3 on");
            tempo3.GetComponent<Image>().sprite = spriteOn[2];
        }
    }

    /// <summary>
    /// t is in seconds and should be 60, 120 or 180 for a button to show as selected.
    /// </summary>
    public void setTempo(int t){
        PlayerPrefs.SetInt("tempo",t);
        setUpTempo();
    }

    void setSelected(int index){
        // Cards are kept in creation order, so position i matches the saved index.
        PlayerPrefs.SetInt(pf,index);
        int i = 0;
        foreach(GameObject obj in cards){
            // The matching card turns white and every other turns clear, so at most one is
            // highlighted.
            if (i == index){
                obj.transform.GetChild(1).GetComponent<Image>().color = Color.white;
            }else{
                obj.transform.GetChild(1).GetComponent<Image>().color = Color.clear;
            }
            i = i + 1;
        }
    }
    void logScreen(string nomeVista){
        googleAnalytics.LogScreen(nomeVista);
    }
    void logEvent(string primo, string secondo, string terzo){
        googleAnalytics.LogEvent(primo, secondo,terzo , 1);
    }
    public void logCategoria(){
        type = PlayerPrefs.GetInt("modalita");
        int tempo = PlayerPrefs.GetInt("tempo");
        // Relies on selected having been filled by Start for modes 0 and 1.
        if (type == 0){
            int index = PlayerPrefs.GetInt("selectedCatArcade");
            string nome = selected[index].nome;
            // Integer division turns seconds into minutes, e.g. 120 gives "2m".
            logEvent("Arcade", nome + " " + tempo/60 + "m", nome);
        }else if (type == 1){
            int index = PlayerPrefs.GetInt("selectedCatMimo");
          
            string nome = selected[index].nome;
              logEvent("Mimo", nome + " " + tempo/60 + "m", nome);
        }else if (type == 2){
            string pa = PlayerPrefs.GetString("ParolaFree");
            logEvent("Free", pa, pa);
        }
    }

    public void updateFree(){
        string parola = inputText.text;
        // Play is enabled only for non-empty text, but the word is saved either way for
        // logCategoria to read.
        if (parola != string.Empty){
            gioca.interactable = true;
        }else{
            gioca.interactable = false;
        }
        PlayerPrefs.SetString("ParolaFree",parola);
    }
}
