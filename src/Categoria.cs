/*
 * Serializable word category holding a name, an image reference and URL, rules text, and the word
 * list drawn from during play.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class Categoria
{
  public List<Parola> listaParole;
  public string img;
  public string nome;
  public string imgUrl;
  public string rules;

  /// <summary>
  /// The word list always starts empty; words are added afterwards through addParola.
  /// </summary>
  public Categoria(string nomeS, string imgS, string imgUrlS, string rulesS) {
    this.listaParole = new List<Parola>();
    this.img = imgS;
    this.nome = nomeS;
    this.imgUrl = imgUrlS;
    this.rules = rulesS;
  }

  public void addParola(Parola parola) {
    listaParole.Add(parola);
  }
}
