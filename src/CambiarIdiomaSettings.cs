/*
 * Language buttons that store the language index on the player singleton and then make every
 * GetIdiomaDesdeNombre re-read its text. The index must be set first because the refresh looks it
 * up.
 */
using UnityEngine;

public class CambiarIdiomaSettings : MonoBehaviour
{
    public void Espaniol()
    {
        SingletonJugador.Instance.SetIdioma(1);

        // Passing true also finds inactive objects, so hidden panels are updated too.
        GetIdiomaDesdeNombre[] traductores = FindObjectsOfType<GetIdiomaDesdeNombre>(true);

        foreach(GetIdiomaDesdeNombre traductor in traductores)
        {
            traductor.ActualizarTexto();
        }
    }

    public void Ingles()
    {
        SingletonJugador.Instance.SetIdioma(0);

        GetIdiomaDesdeNombre[] traductores = FindObjectsOfType<GetIdiomaDesdeNombre>(true);

        foreach (GetIdiomaDesdeNombre traductor in traductores)
        {
            traductor.ActualizarTexto();
        }
    }
}
