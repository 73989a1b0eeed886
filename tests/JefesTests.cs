/*
 * Builds saved profiles that lead straight into each boss game and plays them out. In these tests
 * a boss comes up at 2, 4, 6 and 8 wins with 0 to 3 bosses beaten; a boss win pays a $7 base and
 * raises both wins and bosses by one, and a loss pays $1 with nothing added. The helpers read the
 * seven ship-length labels and count the enemy's shots on the player board.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class JefesTests : Prueba
{
    /// <summary>
    /// Saves a profile with these wins and bosses, continues it, places the fleet at random and
    /// finishes placing, so the battle is under way when it returns; the seed goes to the new
    /// start.
    /// </summary>
    private static GameManager Jefe(int ganadas, int jefes, int semilla = 1)
    {
        Perfil(ganadas, jefes, 0, semilla);
        Orden("click Boton continuar", "click Boton aleatorio", "click Boton terminar");
        return Objeto("Controlador principal").GetComponent<GameManager>();
    }

    private static string[] Largos()
    {
        return Enumerable.Range(1, 7).Select(i => Texto("Largo " + i)).ToArray();
    }

    private static int Disparadas()
    {
        // A player cell counts once it has been shot, hit or miss, over all 100 cells.
        return Enumerable.Range(1, 10).Sum(c => Enumerable.Range(1, 10).Count(n => Celda("Terreno jugador", c, n).celdaOcupada));
    }

    /// <summary>
    /// A won boss game: $7 base pay, the expected counts, and a total label that matches the money
    /// now held.
    /// </summary>
    private static void GanoElJefe(int jefes, int ganadas)
    {
        Assert.True(Terminado());
        Assert.Equal("$7", Texto("Plata base"));
        Assert.Equal(jefes, SingletonJugador.Instance.GetJefesVencidos());
        Assert.Equal(ganadas, SingletonJugador.Instance.GetPartidasGanadasJugador());
        Assert.Equal("$" + SingletonJugador.Instance.GetPlataDelJugador(), Texto("Plata total"));
    }

    [Fact]
    public void ElPrimerJefeSonCuatroAcorazados()
    {
        GameManager gameManager = Jefe(2, 0);
        Assert.Equal(new[] { "4", "4", "4", "4", "0", "", "" }, Largos());
        Assert.Equal(4, gameManager.barcosDelEnemigo.CantidadDeElementos());
        Assert.Equal(4, FindObjects("Acorazado(Clone)", "Terreno enemigo"));
        HundirFlotaEnemiga();
        GanoElJefe(1, 3);
    }

    [Fact]
    public void ElSegundoJefeBombardeaConAvionesMientrasFloteElPortaaviones()
    {
        GameManager gameManager = Jefe(4, 1, 2);
        Assert.True(Objeto("Controlador principal").GetComponent<ControladorSegundoJefe>().enabled);
        Assert.Equal(new[] { "4", "2", "3", "4", "", "", "" }, Largos());
        (int columna, int numero) = CeldasEnemigas(false)[0];
        Disparar(columna, numero);
        // One player shot brought two enemy shots while the carrier is afloat.
        Assert.Equal(2, Disparadas());
        Assert.Matches("sound: Cañonazo [12]", salida.ToString());

        NodoListaBarcos nodo = gameManager.barcosDelEnemigo.primero;
        // Walks the enemy ship list to the node whose first cell carries a model named like the
        // carrier.
        while (!nodo.arregloCeldas[0].transform.GetChild(0).name.Contains("Portaaviones"))
        {
            nodo = nodo.siguiente;
        }
        foreach (Celda celda in nodo.arregloCeldas)
        {
            // A cell's parent is named after its column and the cell after its row, matching the
            // paths Terreno/column/row.
            Disparar(int.Parse(celda.transform.parent.name), int.Parse(celda.name));
        }
        // With the carrier sunk, a miss now brings exactly one enemy shot.
        int antes = Disparadas();
        (columna, numero) = CeldasEnemigas(false)[0];
        Disparar(columna, numero);
        Assert.Equal(antes + 1, Disparadas());
        HundirFlotaEnemiga();
        GanoElJefe(2, 5);
    }

    [Fact]
    public void ElTercerJefeEsLaGranFlotaDeSieteBarcos()
    {
        GameManager gameManager = Jefe(6, 2);
        Assert.Equal(new[] { "4", "2", "3", "2", "2", "4", "2" }, Largos());
        Assert.Equal(7, gameManager.barcosDelEnemigo.CantidadDeElementos());
        HundirFlotaEnemiga();
        GanoElJefe(3, 7);
    }

    [Fact]
    public void ElCuartoJefeEsUnSubmarinoDeBalasInvisibles()
    {
        GameManager gameManager = Jefe(8, 3);
        Assert.True(Objeto("Controlador principal").GetComponent<ControladorSubmarino>().enabled);
        Assert.Equal(new[] { "1", "", "", "", "", "", "" }, Largos());
        Celda submarino = gameManager.barcosDelEnemigo.primero.arregloCeldas.Single();
        bool splashSobreElImpacto = false;
        // Keeps missing until the game ends or some player cell burns; each round presses a cell
        // directly and waits until the green cursor line count grows, and meanwhile records
        // whether a splash stands at the x and z of a cell that holds a ship but is not burning.
        while (!Terminado() && !Enumerable.Range(1, 10).Any(c => Enumerable.Range(1, 10).Any(n => Celda("Terreno jugador", c, n).tieneFuego)))
        {
            (int columna, int numero) = CeldasEnemigas(false)[0];
            Orden("press Terreno enemigo/" + columna + "/" + numero);
            int verdes = Veces("cursor: Cursor verde");
            Esperar(() =>
            {
                Transform splash = Object.FindObjectsOfType<Transform>().FirstOrDefault(t => t.name == "Splash agua(Clone)");
                splashSobreElImpacto |= splash != null && Object.FindObjectsOfType<Celda>().Any(c => c.celdaUsada && !c.tieneFuego && c.transform.position.x == splash.position.x && c.transform.position.z == splash.position.z);
                return Veces("cursor: Cursor verde") > verdes;
            });
        }
        // The splash check must have matched at least once, and the enemy's fire printed ping
        // lines and no cannon lines.
        Assert.True(splashSobreElImpacto);
        Assert.Matches("sound: Ping [12]", salida.ToString());
        Assert.DoesNotMatch("sound: Cañonazo [12]", salida.ToString());
        Disparar(int.Parse(submarino.transform.parent.name), int.Parse(submarino.name));
        GanoElJefe(4, 9);
    }

    [Fact]
    public void PerderContraUnJefePagaUnoYNoSumaNada()
    {
        Jefe(2, 0);
        PerderPartida();
        Assert.Equal("$1", Texto("Plata base"));
        Assert.Equal("$0", Texto("Plata bonus"));
        Assert.Equal(1, SingletonJugador.Instance.GetPlataDelJugador());
        Assert.Equal(0, SingletonJugador.Instance.GetJefesVencidos());
        Assert.Equal(2, SingletonJugador.Instance.GetPartidasGanadasJugador());
    }

    private static int FindObjects(string nombre, string terreno)
    {
        // Counts transforms with that name whose root is the given board, so clones under other
        // roots don't count.
        return Object.FindObjectsOfType<Transform>().Count(t => t.name == nombre && t.root.name == terreno);
    }
}
