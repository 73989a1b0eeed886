/*
 * Drives the settings panel with scripted input commands and checks the effects: Escape opening
 * and closing the panel and blocking shots while it is open, the screen-mode buttons, the music
 * and effects sliders, the language buttons and the mouse-wheel time scale. Each test issues
 * string commands through Orden, then asserts on scene objects, the player singleton, the captured
 * output in salida, or the JSON save file read back with JsonUtility. Persistence is checked after
 * clicking the exit button and again after a fresh Iniciar.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class SettingsTests : Prueba
{
    [Fact]
    public void EscapeAbreYCierraElPanelYMientrasNoSeDispara()
    {
        Iniciar();
        Orden("click Boton nueva partida", "click Boton continuar tutorial", "click Boton aleatorio", "click Boton terminar", "key Escape");
        Assert.True(Objeto("Panel settings").activeSelf);
        // The press on the enemy cell happens while the panel is open, so after waiting the cell
        // must still be unoccupied.
        Orden("press Terreno enemigo/1/1", "wait 3");
        Assert.False(Celda("Terreno enemigo", 1, 1).celdaOcupada);
        Orden("key Escape");
        Assert.False(Objeto("Panel settings").activeSelf);
        // Firing at the same cell once the panel is closed must now occupy it, which shows that
        // only the open panel blocked the earlier press.
        Disparar(1, 1);
        Assert.True(Celda("Terreno enemigo", 1, 1).celdaOcupada);
    }

    [Fact]
    public void CadaBotonPoneSuModoDePantallaQueSeGuardaYAplica()
    {
        Iniciar();
        Orden("key Escape", "click Boton ventana sin borde");
        // Only the last output line starting with "screen" is compared, so earlier screen-mode
        // lines from startup don't matter.
        Assert.Equal("screen mode: FullScreenWindow", salida.ToString().Split('\n').Last(l => l.StartsWith("screen")).Trim());
        Assert.Equal(2, SingletonJugador.Instance.GetModoPantalla());
        // The Windowed line count is taken as a baseline because startup may already have logged
        // it. The Ventana click adds one line, and a restart with the saved mode adds a second
        // (lineas + 2).
        int lineas = Veces("screen mode: Windowed");
        Orden("click Boton pantalla completa");
        // The stored codes checked here are 2 for borderless, 0 for full screen and 1 for
        // windowed.
        Assert.Equal(0, SingletonJugador.Instance.GetModoPantalla());
        Orden("click Boton ventana");
        Assert.Equal(lineas + 1, Veces("screen mode: Windowed"));
        Assert.Equal(1, SingletonJugador.Instance.GetModoPantalla());
        Orden("click Boton salir");
        Iniciar();
        Assert.Equal(lineas + 2, Veces("screen mode: Windowed"));
        Assert.Equal(FullScreenMode.Windowed, Screen.fullScreenMode);
    }

    [Fact]
    public void LosSlidersCambianLaMusicaYLosEfectosYSeGuardan()
    {
        Iniciar();
        AudioSource musica = Objeto("SingletonJugador/Musica").GetComponent<AudioSource>();
        AudioSource efectos = Objeto("SingletonJugador/Efectos").GetComponent<AudioSource>();
        Assert.Equal(1f, Objeto("Slider musica").GetComponent<UnityEngine.UI.Slider>().value);
        Orden("key Escape", "slider Slider musica 0.3");
        Assert.Equal(0.3f, musica.volume);
        // Moving the music slider must leave the effects volume at its default of 1.
        Assert.Equal(1f, efectos.volume);
        Orden("slider Slider efectos 0.6");
        Assert.Equal(0.6f, efectos.volume);
        Assert.Equal(0.3f, musica.volume);
        Orden("click Boton salir");
        DatosJugador guardado = JsonUtility.FromJson<DatosJugador>(File.ReadAllText(Guardado));
        Assert.Equal(0.3f, guardado.volumenMusica);
        Assert.Equal(0.6f, guardado.volumenSonido);
        Iniciar();
        Assert.Equal(0.3f, Objeto("Slider musica").GetComponent<UnityEngine.UI.Slider>().value);
        Assert.Equal(0.6f, Objeto("Slider efectos").GetComponent<UnityEngine.UI.Slider>().value);
    }

    [Fact]
    public void ElIdiomaCambiaTodosLosTextosTambienLosOcultos()
    {
        Perfil(0, 0);
        Orden("click Boton nueva partida", "click Boton no", "key Escape", "click Boton español");
        Assert.Equal("NUEVO JUEGO", Texto("menu_principal_nueva_partida"));
        Assert.Equal("¿EMPEZAR NUEVA PARTIDA?", Texto("menu_principal_empezar_nueva_partida"));
        Orden("click Boton ingles", "key Escape", "click Boton nueva partida");
        Assert.Equal("NEW GAME", Texto("menu_principal_nueva_partida"));
        // The English prompt keeps the leading Spanish question mark, exactly as asserted.
        Assert.Equal("¿START NEW GAME?", Texto("menu_principal_empezar_nueva_partida"));
        Assert.Equal(0, SingletonJugador.Instance.GetIdioma());
        Orden("click Boton no", "key Escape", "click Boton español", "click Boton salir");
        // After switching back to Spanish and exiting, the saved language code is 1, while English
        // was 0.
        Assert.Equal(1, JsonUtility.FromJson<DatosJugador>(File.ReadAllText(Guardado)).idioma);
    }

    [Fact]
    public void LaRuedaCambiaLaVelocidadDelJuegoYSalirLaRestaura()
    {
        Iniciar();
        Orden("click Boton nueva partida");
        // From 1, twelve downward steps overshoot the floor, so the scale must clamp at 0.1. A
        // single upward step then gives 0.2, which shows a 0.1 step.
        for (int i = 0; i < 12; i++)
        {
            Orden("scroll -1");
        }
        Assert.Equal(0.1f, Time.timeScale, 0.01f);
        Assert.Equal("Time Scale : 0.1", Texto("Time Scale"));
        Orden("scroll 1");
        Assert.Equal("Time Scale : 0.2", Texto("Time Scale"));
        // Twelve upward steps from 0.2 would reach 1.4 without a cap, so the asserted 1 shows an
        // upper clamp.
        for (int i = 0; i < 12; i++)
        {
            Orden("scroll 1");
        }
        Assert.Equal(1f, Time.timeScale, 0.01f);
        // After lowering the scale, quitting must restore timeScale to 1 and fixedDeltaTime to
        // 0.02.
        Orden("scroll -1", "scroll -1", "quit");
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(0.02f, Time.fixedDeltaTime);
    }
}
