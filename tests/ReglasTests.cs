/*
 * Exercises game rules below the menu flow: placement checks on single cells, removals from the
 * ship list, the bonus table, sinking effects and the computer's follow-up after a hit. Some tests
 * call cell and list methods directly, and one reaches private GameManager members through
 * reflection.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class ReglasTests : Prueba
{
    private static GameManager EmpezarPartida(int semilla = 1)
    {
        Iniciar(semilla);
        Orden("click Boton nueva partida", "click Boton continuar tutorial", "click Boton aleatorio", "click Boton terminar");
        return Objeto("Controlador principal").GetComponent<GameManager>();
    }

    [Fact]
    public void UnaFilaDeCeldasCabeSoloDentroDelTableroYSobreCeldasLibres()
    {
        Iniciar();
        Orden("click Boton nueva partida");
        // SePuedeColocar with true runs down from the cell toward row 1 and with false runs right
        // toward column 10: from 3/3 three rows fit (3, 2, 1) but four would need row 0; from
        // column 8 three columns reach 10, from 9 they would need 11.
        Assert.True(Celda("Terreno jugador", 3, 3).SePuedeColocar(3, true));
        Assert.False(Celda("Terreno jugador", 3, 3).SePuedeColocar(4, true));
        Assert.True(Celda("Terreno jugador", 8, 5).SePuedeColocar(3, false));
        Assert.False(Celda("Terreno jugador", 9, 5).SePuedeColocar(3, false));
        Assert.True(Celda("Terreno jugador", 1, 10).SePuedeColocar(4, true));
        Assert.True(Celda("Terreno jugador", 1, 10).SePuedeColocar(4, false));
        Assert.True(Celda("Terreno jugador", 10, 1).SePuedeColocar(1, true));

        // MarcarCeldas returns the cells starting at 5/5, so the second is 5/4; then 5/6 going
        // down two would reach 5/5 and 4/4 going right two would reach 5/4, both taken.
        Celda[] barco = Celda("Terreno jugador", 5, 5).MarcarCeldas(2, true);
        Assert.Same(Celda("Terreno jugador", 5, 4), barco[1]);
        Assert.False(Celda("Terreno jugador", 5, 6).SePuedeColocar(2, true));
        Assert.False(Celda("Terreno jugador", 4, 4).SePuedeColocar(2, false));
        Assert.True(Celda("Terreno jugador", 5, 6).SePuedeColocar(1, true));
        Celda("Terreno jugador", 5, 5).DesmarcarCeldas(2, true);
        // Once DesmarcarCeldas frees them, 5/6 going down three (6, 5, 4) fits again.
        Assert.True(Celda("Terreno jugador", 5, 6).SePuedeColocar(3, true));
    }

    [Fact]
    public void SacarElPrimeroElDelMedioElUltimoYElUnicoBarcoDeLaLista()
    {
        Iniciar();
        Orden("click Boton nueva partida");
        Celda[] a = { Celda("Terreno jugador", 1, 1) };
        Celda[] b = { Celda("Terreno jugador", 2, 2) };
        Celda[] c = { Celda("Terreno jugador", 3, 3) };
        ListaBarcos lista = new ListaBarcos();
        lista.Agregar(a);
        lista.Agregar(b);
        lista.Agregar(c);
        // Removing the middle node relinks its neighbours both ways.
        lista.Remover(b);
        Assert.Equal(2, lista.CantidadDeElementos());
        Assert.Same(lista.ultimo, lista.primero.siguiente);
        Assert.Same(lista.primero, lista.ultimo.anterior);

        lista.Agregar(b);
        lista.Remover(a);
        Assert.Same(c, lista.primero.arregloCeldas);
        Assert.Null(lista.primero.anterior);
        lista.Remover(b);
        Assert.Same(c, lista.ultimo.arregloCeldas);
        Assert.Null(lista.ultimo.siguiente);
        // Removing an array that is no longer in the list leaves it unchanged, so the count stays
        // 1.
        lista.Remover(a);
        Assert.Equal(1, lista.CantidadDeElementos());
        lista.Remover(c);
        Assert.Equal(0, lista.CantidadDeElementos());
        lista.Agregar(a);
        Assert.Same(lista.primero, lista.ultimo);
    }

    [Fact]
    public void ElBonusEsDeTresDosUnoOCeroSegunLosBarcosQueQuedan()
    {
        Iniciar();
        Orden("click Boton nueva partida");
        GameManager gameManager = Objeto("Controlador principal").GetComponent<GameManager>();
        // Sets the private count of the player's living ships, then calls the private end method
        // with argument 1 for each case.
        FieldInfo vivos = typeof(GameManager).GetField("barcosVivosJugador", BindingFlags.Instance | BindingFlags.NonPublic);
        MethodInfo terminar = typeof(GameManager).GetMethod("TerminarJuego", BindingFlags.Instance | BindingFlags.NonPublic);
        foreach ((int quedan, string bonus) in new[] { (5, "$3"), (4, "$3"), (3, "$2"), (2, "$2"), (1, "$1"), (0, "$0") })
        {
            vivos.SetValue(gameManager, quedan);
            terminar.Invoke(gameManager, new object[] { 1 });
            Assert.Equal(bonus, Texto("Plata bonus"));
        }
        // Each call paid into the same profile: the bonuses add up to 3 + 3 + 2 + 2 + 1 + 0 = 11,
        // and the other 6 over six calls means 1 per call besides the bonus.
        Assert.Equal(6 + 11, SingletonJugador.Instance.GetPlataDelJugador());
    }

    [Fact]
    public void UnBarcoSeHundeCuandoArdenTodasSusCeldas()
    {
        GameManager gameManager = EmpezarPartida();
        NodoListaBarcos nodo = gameManager.barcosDelEnemigo.primero;
        while (nodo.arregloCeldas.Length != 2)
        {
            nodo = nodo.siguiente;
        }
        GameObject barco = nodo.arregloCeldas[0].transform.GetChild(0).gameObject;
        Disparar(int.Parse(nodo.arregloCeldas[0].transform.parent.name), int.Parse(nodo.arregloCeldas[0].name));
        // For this two-cell ship the first hit turns on the model's child 1 and the second child
        // 2, child 0 turns on only at sinking, and children 3 to 5 stay off.
        Assert.True(barco.transform.GetChild(1).gameObject.activeSelf);
        Assert.False(barco.transform.GetChild(0).gameObject.activeSelf);
        Disparar(int.Parse(nodo.arregloCeldas[1].transform.parent.name), int.Parse(nodo.arregloCeldas[1].name));
        Assert.True(barco.transform.GetChild(2).gameObject.activeSelf);
        Assert.True(barco.transform.GetChild(0).gameObject.activeSelf);
        Assert.True(Veces("sound: Explosion") >= 3);
        Assert.All(new[] { 3, 4, 5 }, i => Assert.False(barco.transform.GetChild(i).gameObject.activeSelf));
        Transform casco = barco.transform.GetChild(0).GetChild(0);
        // After sinking, every turret under the hull has its Animator enabled.
        Assert.All(Enumerable.Range(0, casco.childCount).Select(casco.GetChild).Where(t => t.name.StartsWith("Torreta")), t => Assert.True(t.GetComponent<Animator>().enabled));
    }

    [Fact]
    public void LaComputadoraBuscaAlrededorDeSuUltimoImpacto()
    {
        GameManager gameManager = EmpezarPartida(7);
        Celda[] celdas = Enumerable.Range(1, 10).SelectMany(c => Enumerable.Range(1, 10).Select(n => Celda("Terreno jugador", c, n))).ToArray();
        Celda esperada = null;
        // Misses every turn and finds the single player cell the computer newly shot; Single fails
        // if it fired zero or several times.
        while (true)
        {
            Celda[] antes = celdas.Where(c => c.celdaOcupada).ToArray();
            (int columna, int numero) = CeldasEnemigas(false)[0];
            Disparar(columna, numero);
            Celda nueva = celdas.Single(c => c.celdaOcupada && !antes.Contains(c));
            if (esperada != null)
            {
                Assert.Same(esperada, nueva);
                return;
            }
            Celda[] barco = Enumerable.Range(0, 5).Select(i => Nodo(gameManager.barcosDelJugador, i)).FirstOrDefault(b => b.Contains(nueva));
            // If that shot burned part of a ship still afloat, the next shot must be the first
            // unshot neighbour in the order GetArriba, GetAbajo, GetDerecha, GetIzquierda; on a
            // miss barco is null, but the fire check stops first.
            if (nueva.tieneFuego && barco.Any(c => !c.tieneFuego))
            {
                esperada = new[] { nueva.GetArriba(), nueva.GetAbajo(), nueva.GetDerecha(), nueva.GetIzquierda() }.First(c => c != null && !c.celdaOcupada);
            }
        }
    }

    /// <summary>
    /// Follows indice links from the first node, so the list must hold more than indice ships.
    /// </summary>
    private static Celda[] Nodo(ListaBarcos lista, int indice)
    {
        NodoListaBarcos nodo = lista.primero;
        for (int i = 0; i < indice; i++)
        {
            nodo = nodo.siguiente;
        }
        return nodo.arregloCeldas;
    }
}
