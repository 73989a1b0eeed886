/*
 * UI button handlers that load a scene by name, quit the application or show an assigned canvas.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CambiarEscena : MonoBehaviour
{
    public GameObject canvas;

    public void CargarEscena(string nombreEscena)
    {
        SceneManager.LoadScene(nombreEscena);
    } 

    public void SalirDelJuego()
    {
        // Saves through the player singleton first, so progress is written before the application
        // quits.
        SingletonJugador.Instance.GuardarPartida();
        Application.Quit();
    }

    public void AbrirCanvas()
    {
        canvas.SetActive(true);
    }
}
