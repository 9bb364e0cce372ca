using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Keeps the categories across scenes. On start it reads versione.json from url; when no
/// categorie.json is saved or the saved "versione" differs, it saves categorie.json and every
/// category's image in persistentDataPath. Then it fills arcade and mimo from the saved file.
/// </summary>
public class GetJson : MonoBehaviour {

	public string url;
	public List<Categoria> arcade;
	public List<Categoria> mimo;

	IEnumerator Start () {

		DontDestroyOnLoad (gameObject);

		string path = Path.Combine (Application.persistentDataPath, "categorie.json");

		WWW wwwVersione = new WWW (url + "versione.json");
		yield return wwwVersione;

		// Offline, the categories saved last time are used.
		if (wwwVersione.error == null) {
			Versione versione = JsonUtility.FromJson<Versione> (wwwVersione.text);

			if (!File.Exists (path) || PlayerPrefs.GetInt ("versione") != versione.numero) {
				WWW wwwCategorie = new WWW (url + "categorie.json");
				yield return wwwCategorie;

				Categorie categorie = JsonUtility.FromJson<Categorie> (wwwCategorie.text);

				// setupCategorie reads each image as arcade/<img>.jpg or mimo/<img>.jpg.
				string[] cartelle = {"arcade", "mimo"};
				List<Categoria>[] liste = {categorie.arcade, categorie.mimo};

				for (int i = 0; i < cartelle.Length; i++) {
					Directory.CreateDirectory (Path.Combine (Application.persistentDataPath, cartelle[i]));

					foreach (Categoria c in liste[i]) {
						WWW wwwImg = new WWW (url + c.imgUrl);
						yield return wwwImg;
						File.WriteAllBytes (Path.Combine (Application.persistentDataPath, cartelle[i] + "/" + c.img + ".jpg"), wwwImg.bytes);
					}
				}

				File.WriteAllText (path, wwwCategorie.text);
				PlayerPrefs.SetInt ("versione", versione.numero);
			}
		}

		Categorie salvate = JsonUtility.FromJson<Categorie> (File.ReadAllText (path));
		arcade = salvate.arcade;
		mimo = salvate.mimo;
	}
}
