/*
 * Plays the placing phase and one normal game through the same clicks and presses a player would
 * use, counting ship cells on each 10 by 10 board. Ship lengths here are 4, 3, 2, 2 and 2, so a
 * full fleet covers 13 cells.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class PartidaTests : Prueba
{
    /// <summary>
    /// Counts the cells holding a ship on the named board.
    /// </summary>
    private static int Usadas(string terreno)
    {
        return Enumerable.Range(1, 10).Sum(c => Enumerable.Range(1, 10).Count(n => Celda(terreno, c, n).celdaUsada));
    }

    [Fact]
    public void LosBarcosSeColocanGiranSeSacanYEmpiezanElJuego()
    {
        Iniciar();
        Orden("click Boton nueva partida", "click Boton continuar tutorial", "click Boton acorazado", "point Terreno jugador/3/7");
        Assert.NotNull(Objeto("Acorazado indicador verde(Clone)"));
        // At 3/2 the battleship turns red: going down from row 2 it would need rows 1, 0 and -1,
        // while from row 7 it covered 7 to 4.
        Orden("point Terreno jugador/3/2");
        Assert.NotNull(Objeto("Acorazado indicador rojo(Clone)"));
        Assert.Null(Objeto("Acorazado indicador verde(Clone)"));
        Orden("press Terreno jugador/3/7");
        // Pressing at 3/7 marks rows 7 down to 4 and hangs the ship model under the pressed cell.
        Assert.All(new[] { 4, 5, 6, 7 }, n => Assert.True(Celda("Terreno jugador", 3, n).celdaUsada));
        Assert.Equal("Acorazado(Clone)", Objeto("Terreno jugador/3/7").transform.GetChild(0).name);
        Assert.False(Objeto("Boton acorazado").activeSelf);
        Assert.True(Objeto("Boton sacar acorazado").activeSelf);

        // After the orientation click the cruiser runs right from 5/9, over columns 5 to 7.
        Orden("click Boton crucero", "click Boton orientacion", "press Terreno jugador/5/9");
        Assert.All(new[] { 5, 6, 7 }, c => Assert.True(Celda("Terreno jugador", c, 9).celdaUsada));
        // The scroll turns the ship back to vertical, so the two-cell ship at 1/10 also takes 1/9;
        // 4 + 3 + 2 = 9 cells.
        Orden("click Boton corbeta", "scroll 1", "press Terreno jugador/1/10");
        Assert.True(Celda("Terreno jugador", 1, 9).celdaUsada);
        Assert.Equal(9, Usadas("Terreno jugador"));
        Orden("click Boton sacar acorazado");
        Assert.Equal(5, Usadas("Terreno jugador"));
        Assert.True(Objeto("Boton acorazado").activeSelf);
        Assert.False(Objeto("Boton terminar").activeSelf);

        Orden("click Boton aleatorio");
        // Random placement fills in the missing ships up to 13 cells, and only a full fleet shows
        // the finish button.
        Assert.Equal(13, Usadas("Terreno jugador"));
        Assert.True(Objeto("Boton terminar").activeSelf);
        Orden("click Boton sacar acorazado", "click Boton sacar crucero", "click Boton sacar fragata", "click Boton sacar corbeta", "click Boton sacar destructor");
        Assert.Equal(0, Usadas("Terreno jugador"));
        Assert.False(Objeto("Boton terminar").activeSelf);
        Orden("click Boton aleatorio", "click Boton terminar");
        Assert.False(Objeto("Canvas poner barcos").activeSelf);
        Assert.Equal(5, Objeto("Controlador principal").GetComponent<GameManager>().barcosDelJugador.CantidadDeElementos());
    }

    [Fact]
    public void UnaPartidaNormalSeJuegaHastaElFinYPaga()
    {
        Iniciar(3);
        Orden("click Boton nueva partida", "click Boton continuar tutorial", "click Boton aleatorio", "click Boton terminar");
        Assert.False(Objeto("Canvas poner barcos").activeSelf);
        Assert.Equal(new Vector3(1350, 0, 0), Objeto("Terreno enemigo").transform.position);
        Assert.Equal(13, Usadas("Terreno enemigo"));
        Assert.Equal(new[] { "4", "2", "3", "2", "2", "", "" }, Enumerable.Range(1, 7).Select(i => Texto("Largo " + i)));

        (int columna, int numero) = CeldasEnemigas(false)[0];
        Disparar(columna, numero);
        Assert.True(Celda("Terreno enemigo", columna, numero).celdaOcupada);
        Assert.False(Celda("Terreno enemigo", columna, numero).tieneFuego);
        Assert.NotNull(Objeto("Cruz(Clone)"));
        Assert.Contains("sound: Agua", salida.ToString());
        // The computer answered the miss with exactly one shot on the player board.
        Assert.Single(Enumerable.Range(1, 10).SelectMany(c => Enumerable.Range(1, 10).Where(n => Celda("Terreno jugador", c, n).celdaOcupada)));

        HundirFlotaEnemiga();
        Assert.True(Terminado());
        int plata = SingletonJugador.Instance.GetPlataDelJugador();
        Assert.Equal("$4", Texto("Plata base"));
        // The bonus label is the total money minus the $4 base.
        Assert.Equal("$" + (plata - 4), Texto("Plata bonus"));
        Assert.Equal("$" + plata, Texto("Plata total"));
        Assert.Equal(1, SingletonJugador.Instance.GetPartidasGanadasJugador());
        DatosJugador guardado = JsonUtility.FromJson<DatosJugador>(File.ReadAllText(Guardado));
        Assert.Equal(plata, guardado.plata);
        Assert.Equal(1, guardado.partidasGanadasJugador);

        Orden("click Boton volver a jugar");
        Assert.Equal("batalla naval", SceneManager.GetActiveScene().name);
        Assert.True(Objeto("Canvas poner barcos").activeSelf);
    }
}
