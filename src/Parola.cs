/*
 * Serializable pair of a word to guess and its tabu text.
 */
using System;
using UnityEngine;

[Serializable]
public class Parola
{
  public string parola;
  public string tabu;

  public Parola(string parolaS, string tabuS) {
    this.parola = parolaS;
    this.tabu = tabuS;
  }
}
