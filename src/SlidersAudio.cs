/*
 * Forwards slider values to SingletonJugador's volume setters, which apply them to the current
 * audio sources.
 */
using UnityEngine;

public class SlidersAudio : MonoBehaviour
{
    public void CambiarVolumenSonido(float volumen)
    {
        SingletonJugador.Instance.SetVolumenSonido(volumen);
    }

    public void CambiarVolumenMusica(float volumen)
    {
        SingletonJugador.Instance.SetVolumenMusica(volumen);
    }
}
