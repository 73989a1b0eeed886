/*
 * Serializable snapshot of the player profile, built by copying every value from the player
 * singleton's getters. JsonUtility writes these public fields to the save file and reads them
 * back.
 */
using System;
[Serializable]
public class DatosJugador
{
    public int partidasGanadasJugador;

    public int jefesVencidos;

    public string[] rutasBarcosDelJugador;

    public string[] rutasIndicadoresRojos;

    public string[] rutasIndicadoresVerdes;

    public bool[] skinsCompradas;

    public int skinEquipada;

    public int plata;

    public float volumenSonido;

    public float volumenMusica;

    public int modoPantalla;

    /// <summary>
    /// 0 selects English text and any other value selects Spanish, matching the values the language
    /// buttons set.
    /// </summary>
    public int idioma;

    public DatosJugador(SingletonJugador jugador)
    {
        partidasGanadasJugador = jugador.GetPartidasGanadasJugador();
        jefesVencidos = jugador.GetJefesVencidos();
        rutasBarcosDelJugador = jugador.GetRutasBarcosDelJugador();
        rutasIndicadoresRojos = jugador.GetRutasIndicadoresRojos();
        rutasIndicadoresVerdes = jugador.GetRutasIndicadoresVerdes();
        skinsCompradas = jugador.GetSkinsCompradas();
        skinEquipada = jugador.GetSkinEquipada();
        plata = jugador.GetPlataDelJugador();
        volumenSonido = jugador.GetVolumenSonido();
        volumenMusica = jugador.GetVolumenMusica();
        modoPantalla = jugador.GetModoPantalla();
        idioma = jugador.GetIdioma();
    }
}
