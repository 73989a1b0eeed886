/*
 * Connects the settings screen to SingletonJugador. The three buttons switch the window mode and
 * record it there, the sliders start at its stored volumes, and Escape toggles the first child
 * panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class Settings : MonoBehaviour
{
    public Button botonPantallaCompleta, botonVentana, botonVentanaSinBordes;
    public Slider sliderSonido, sliderMusica;


    private GameObject panelSettings;

    void Start()
    {
        botonPantallaCompleta.onClick.AddListener(ModoPantallaCompleta);
        botonVentana.onClick.AddListener(ModoVentana);
        botonVentanaSinBordes.onClick.AddListener(ModoVentanaSinBordes);

        // Relies on SingletonJugador.Instance having been assigned by that class's Awake before
        // this Start runs.
        sliderMusica.value=SingletonJugador.Instance.GetVolumenMusica();
        sliderSonido.value=SingletonJugador.Instance.GetVolumenSonido();


        // The panel must be child 0 of this object, because Update shows and hides it through this
        // reference.
        panelSettings = transform.GetChild(0).gameObject;
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (panelSettings.activeSelf)
            {
                panelSettings.SetActive(false);
                return;
            }
            panelSettings.SetActive(true);
        }
    }

    private void ModoVentanaSinBordes()
    {
        Screen.fullScreenMode = FullScreenMode.FullScreenWindow;
        SingletonJugador.Instance.SetModoPantalla(2);
    }

    private void ModoPantallaCompleta()
    {
        // On players other than Windows and macOS the screen mode is left unchanged, but mode 0 is
        // still recorded.
        if(Application.platform.Equals(RuntimePlatform.WindowsPlayer))
        {
            Screen.fullScreenMode = FullScreenMode.ExclusiveFullScreen;
        }
        else if(Application.platform.Equals(RuntimePlatform.OSXPlayer))
        {
            Screen.fullScreenMode = FullScreenMode.MaximizedWindow;
        }
        SingletonJugador.Instance.SetModoPantalla(0);
    }

    private void ModoVentana()
    {
        Screen.fullScreenMode = FullScreenMode.Windowed;
        SingletonJugador.Instance.SetModoPantalla(1);
    }
}
