/*
 * Serializable data shapes: a version number and string, and two category lists.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
class Versione
{
    public int numero;
    public string versione;
}

[System.Serializable]
class Categorie
{
    public List<Categoria> arcade;
    public List<Categoria> mimo;
}
