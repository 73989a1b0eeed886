/*
 * Drives the main menu's new-game flow. The continue button shows only when
 * SistemaGuardar.CargarDatos() returns data, and starting a new game over existing data first asks
 * for confirmation.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class NuevaPartidaMenuPrincipal : MonoBehaviour
{
    public GameObject cartelNuevaPartida;
    public GameObject botonContinuar;
    public Button botonNuevaPartida;
    public Button botonCartelSi;
    public Button botonCartelNo;

    private void Start()
    {
        botonNuevaPartida.onClick.AddListener(NuevaPartida);
        botonCartelSi.onClick.AddListener(CargarEscena);
        botonCartelNo.onClick.AddListener(CerrarCartel);
        if (SistemaGuardar.CargarDatos() != null)
        {
            botonContinuar.SetActive(true);
        }
        else
        {
            botonContinuar.SetActive(false);
        }
    }

    private void NuevaPartida()
    {
        // The save is queried again on every click, so the check reflects any change since Start.
        if(SistemaGuardar.CargarDatos() == null)
        {
            CargarEscena();
        }
        else
        {
            cartelNuevaPartida.SetActive(true);
        }
    }

    private void CargarEscena()
    {
        // The player singleton is reset before the tutorial scene loads, on both the direct path
        // and the confirmed path.
        SingletonJugador.Instance.NuevaPartida();
        SceneManager.LoadScene("tutorial");
    }

    private void CerrarCartel()
    {
        cartelNuevaPartida.SetActive(false);
    }
}
