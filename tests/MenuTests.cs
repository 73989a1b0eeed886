/*
 * Checks the main menu through clicks and keys: the saved language, Continue shown only when a
 * save exists, a new game with and without a save, credits links, quitting, and a profile read
 * back on a new start. Saves are read straight from the JSON file on disk, so the field values
 * checked are the stored ones.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : Prueba
{
    [Fact]
    public void ElMenuAbreEnElIdiomaGuardadoYContinuarSoloConPartida()
    {
        Iniciar();
        Assert.Equal("menu principal", SceneManager.GetActiveScene().name);
        Assert.Equal("NEW GAME", Texto("menu_principal_nueva_partida"));
        // A fresh data folder holds no save, so Continue is hidden.
        Assert.False(Objeto("Boton continuar").activeSelf);
        Assert.Contains("sound: Musica menu", salida.ToString());

        // Choosing Spanish and exiting writes the save, so the second start shows Spanish text and
        // Continue.
        Orden("key Escape", "click Boton español", "click Boton salir");
        Iniciar();
        Assert.Equal("NUEVO JUEGO", Texto("menu_principal_nueva_partida"));
        Assert.True(Objeto("Boton continuar").activeSelf);
    }

    [Fact]
    public void NuevaPartidaSinGuardadoEmpiezaElTutorial()
    {
        Iniciar();
        Orden("click Boton nueva partida");
        Assert.Equal("tutorial", SceneManager.GetActiveScene().name);
        Assert.True(Objeto("Panel tutorial").activeSelf);
        // Starting a new game already writes the save file.
        Assert.True(File.Exists(Guardado));
        Assert.Contains("sound: Clic", salida.ToString());
        Orden("click Boton continuar tutorial");
        Assert.False(Objeto("Panel tutorial").activeSelf);
    }

    [Fact]
    public void NuevaPartidaConGuardadoPreguntaYSoloSiBorraElPerfil()
    {
        Perfil(3, 1, 20);
        SingletonJugador.Instance.ComprarSkin(2);
        SingletonJugador.Instance.SetSkinEquipada(2);
        Orden("click Boton nueva partida");
        Assert.True(Objeto("Cartel nueva partida").activeSelf);
        Assert.Equal("menu principal", SceneManager.GetActiveScene().name);
        // Answering no closes the notice and leaves the profile as it was.
        Orden("click Boton no");
        Assert.False(Objeto("Cartel nueva partida").activeSelf);
        Assert.Equal(3, SingletonJugador.Instance.GetPartidasGanadasJugador());

        Orden("click Boton nueva partida", "click Boton si");
        Assert.Equal("tutorial", SceneManager.GetActiveScene().name);
        DatosJugador guardado = JsonUtility.FromJson<DatosJugador>(File.ReadAllText(Guardado));
        Assert.Equal(0, guardado.partidasGanadasJugador);
        Assert.Equal(0, guardado.jefesVencidos);
        Assert.Equal(0, guardado.plata);
        // Answering yes resets everything: only the first skin owned and equipped, no money, and
        // ship paths back under the Default skin.
        Assert.Equal(new[] { true, false, false, false }, guardado.skinsCompradas);
        Assert.Equal(0, guardado.skinEquipada);
        Assert.Equal("Skins/Default/Acorazado", guardado.rutasBarcosDelJugador[0]);
    }

    [Fact]
    public void ContinuarCargaLaPartidaConElPerfilGuardado()
    {
        Perfil(1, 0, 5);
        Orden("click Boton continuar");
        Assert.Equal("batalla naval", SceneManager.GetActiveScene().name);
        Assert.False(Objeto("Panel tutorial").activeSelf);
        Assert.Equal(1, SingletonJugador.Instance.GetPartidasGanadasJugador());
        Orden("click Boton aleatorio");
        Assert.NotNull(Objeto("Acorazado(Clone)"));
    }

    [Fact]
    public void CreditosAbreSuCanvasYCadaEnlaceSuUrl()
    {
        Iniciar();
        Orden("click Boton creditos");
        Assert.True(Objeto("Canvas creditos").activeSelf);
        Assert.Equal("CREATED BY SAM DOE", Texto("creditos_creado_por"));
        // Each link button prints a url line with its address.
        Orden("click Boton instagram", "click Boton portafolio");
        Assert.Contains("url: https://www.instagram.com/sample.player/", salida.ToString());
        Assert.Contains("url: https://portfolio.example/portafolio-de-videojuegos-web/", salida.ToString());
    }

    [Fact]
    public void SalirGuardaYCierra()
    {
        Perfil(2, 1, 7);
        Orden("key Escape", "click Boton español", "click Boton salir");
        Assert.True(Reproductor.Salio);
        Assert.Contains("quit", salida.ToString());
        DatosJugador guardado = JsonUtility.FromJson<DatosJugador>(File.ReadAllText(Guardado));
        // Spanish is stored as language 1.
        Assert.Equal(1, guardado.idioma);
        Assert.Equal(2, guardado.partidasGanadasJugador);
    }

    [Fact]
    public void ElPerfilGuardadoSeLeeAlVolverAEmpezar()
    {
        Perfil(5, 2, 12);
        SingletonJugador jugador = SingletonJugador.Instance;
        jugador.ComprarSkin(1);
        jugador.SetSkinEquipada(1);
        jugador.SetVolumenMusica(0.25f);
        jugador.SetVolumenSonido(0.5f);
        // Screen mode 1 comes back as Windowed after the restart.
        jugador.SetModoPantalla(1);
        jugador.SetIdioma(1);
        jugador.GuardarPartida();
        Iniciar();
        // Instance is read again after the restart, so the checks see what the new start loaded.
        jugador = SingletonJugador.Instance;
        Assert.Equal(5, jugador.GetPartidasGanadasJugador());
        Assert.Equal(2, jugador.GetJefesVencidos());
        Assert.Equal(12, jugador.GetPlataDelJugador());
        Assert.Equal(new[] { true, true, false, false }, jugador.GetSkinsCompradas());
        Assert.Equal(1, jugador.GetSkinEquipada());
        Assert.Equal(0.25f, jugador.GetVolumenMusica());
        Assert.Equal(0.5f, jugador.GetVolumenSonido());
        Assert.Equal(FullScreenMode.Windowed, Screen.fullScreenMode);
        Assert.Equal("NUEVO JUEGO", Texto("menu_principal_nueva_partida"));

        // A save that is not a valid profile is treated as no save: Continue hidden and zero wins.
        File.WriteAllText(Guardado, "esto no es un perfil");
        Iniciar();
        Assert.False(Objeto("Boton continuar").activeSelf);
        Assert.Equal(0, SingletonJugador.Instance.GetPartidasGanadasJugador());
    }
}
