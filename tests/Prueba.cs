using System;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays the example from its start, with its own data folder, reading what the game
/// prints; it fails too if a script raised an error.
/// </summary>
public abstract class Prueba : IDisposable
{
    private readonly TextWriter consola = Console.Out;
    protected readonly StringWriter salida = new StringWriter();
    protected readonly string datos = Path.Combine(Path.GetTempPath(), "batalla-naval-" + Guid.NewGuid());

    protected Prueba()
    {
        Environment.SetEnvironmentVariable("BATALLA_NAVAL_DATOS", datos);
        Console.SetOut(salida);
    }

    public void Dispose()
    {
        Console.SetOut(consola);
        Directory.Delete(datos, true);
        Assert.Empty(Reproductor.Errores);
    }

    protected string Guardado
    {
        get { return Path.Combine(datos, "BatallaNaval.jpc"); }
    }

    protected static void Iniciar(int semilla = 1)
    {
        Consola.Iniciar(semilla);
    }

    protected static void Orden(params string[] lineas)
    {
        foreach (string linea in lineas)
        {
            Consola.Ejecutar(linea);
        }
    }

    protected static GameObject Objeto(string ruta)
    {
        return Consola.Buscar(ruta);
    }

    protected static string Texto(string ruta)
    {
        return Objeto(ruta).GetComponent<TextMeshProUGUI>().text;
    }

    protected static Celda Celda(string terreno, int columna, int numero)
    {
        return Objeto(terreno + "/" + columna + "/" + numero).GetComponent<Celda>();
    }

    /// <summary>
    /// A saved profile made through the game itself (new game, then wins, bosses and money), read
    /// back by a new start.
    /// </summary>
    protected static void Perfil(int ganadas, int jefes, int plata = 0, int semilla = 1)
    {
        Iniciar(semilla);
        Orden("click Boton nueva partida");
        for (int i = 0; i < ganadas; i++)
        {
            SingletonJugador.Instance.SumarPartidaGanada();
        }
        for (int i = 0; i < jefes; i++)
        {
            SingletonJugador.Instance.SumarJefeVencido();
        }
        SingletonJugador.Instance.SumarPlata(plata);
        SingletonJugador.Instance.GuardarPartida();
        Iniciar(semilla);
    }

    /// <summary>
    /// Runs frames until the condition holds, for at most that many game seconds.
    /// </summary>
    protected static void Esperar(Func<bool> condicion, float segundos = 120)
    {
        for (int i = 0; i < segundos * 60 && !condicion(); i++)
        {
            Reproductor.Fotograma();
        }
        Assert.True(condicion(), "waited " + segundos + " s in vain");
    }

    protected static bool Terminado()
    {
        return Objeto("Canvas juego terminado").activeSelf;
    }

    /// <summary>
    /// Fires at an enemy cell, then plays on until it is the player's turn again (the cursor
    /// turns green) or the game is over.
    /// </summary>
    protected void Disparar(int columna, int numero)
    {
        Orden("press Terreno enemigo/" + columna + "/" + numero);
        int desde = salida.GetStringBuilder().Length;
        Esperar(() => Terminado() || salida.GetStringBuilder().ToString(desde, salida.GetStringBuilder().Length - desde).Contains("cursor: Cursor verde"));
    }

    /// <summary>
    /// The enemy cells holding a ship (or not) and not yet shot.
    /// </summary>
    protected static (int, int)[] CeldasEnemigas(bool conBarco)
    {
        return Enumerable.Range(1, 10).SelectMany(c => Enumerable.Range(1, 10).Select(n => (c, n)))
            .Where(p => Celda("Terreno enemigo", p.c, p.n).celdaUsada == conBarco && !Celda("Terreno enemigo", p.c, p.n).celdaOcupada).ToArray();
    }

    protected void HundirFlotaEnemiga()
    {
        foreach ((int columna, int numero) in CeldasEnemigas(true))
        {
            Disparar(columna, numero);
        }
    }

    protected void PerderPartida()
    {
        while (!Terminado())
        {
            (int columna, int numero) = CeldasEnemigas(false)[0];
            Disparar(columna, numero);
        }
    }

    protected int Veces(string linea)
    {
        return salida.ToString().Split(Environment.NewLine).Count(l => l == linea);
    }
}
