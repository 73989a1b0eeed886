/*
 * Exercises the shop scene: the style buttons showing each style's ship models, buying with the
 * player's money, equipping, saving to the JSON file, and the equipped style being used in a
 * match. Muestra checks that every type in Prefabs.Tipos has a cloned object named with the type
 * plus a style suffix. Tests seed a profile with Perfil, and the assertions show that its third
 * argument of 10 is enough to buy the pirata style and leaves 0 afterward.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class TiendaTests : Prueba
{
    /// <summary>
    /// The suffix is "" for the default models and " pirata", " caricaturas" or " futuristas" for
    /// the others. All returns true if Tipos is empty.
    /// </summary>
    private static bool Muestra(string estilo)
    {
        return Prefabs.Tipos.All(tipo => Objeto(tipo + estilo + "(Clone)") != null);
    }

    [Fact]
    public void CadaEstiloMuestraSusCincoBarcosYComprarOEquipar()
    {
        Perfil(0, 0);
        Orden("click Boton tienda");
        Assert.Equal("tienda", SceneManager.GetActiveScene().name);
        Assert.True(Muestra(""));
        // Default models are shown at half scale.
        Assert.Equal(new Vector3(0.5f, 0.5f, 0.5f), Objeto("Acorazado(Clone)").transform.localScale);
        Assert.True(Objeto("Boton equipar").activeSelf);
        Assert.False(Objeto("Boton comprar").activeSelf);
        Assert.Equal("$0", Texto("Plata"));

        foreach (string estilo in new[] { "pirata", "caricaturas", "futuristas" })
        {
            Orden("click Boton " + estilo);
            Assert.True(Muestra(" " + estilo));
            // Exactly five floating animations must exist after each switch, so the previous
            // style's models must be gone.
            Assert.Equal(5, Object.FindObjectsOfType<AnimacionFlotar>().Length);
            Assert.True(Objeto("Boton comprar").activeSelf);
            Assert.False(Objeto("Boton equipar").activeSelf);
        }
        Orden("click Boton volver");
        Assert.Equal("menu principal", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void ComprarConDiezLoEquipaYGuardaYConMenosNoHaceNada()
    {
        // With 10 money, the purchase spends all of it, equips skin 1, hides its price label and
        // swaps the buy button for equip.
        Perfil(0, 0, 10);
        Orden("click Boton tienda", "click Boton pirata", "click Boton comprar");
        Assert.Equal(0, SingletonJugador.Instance.GetPlataDelJugador());
        Assert.Equal("$0", Texto("Plata"));
        Assert.Equal(1, SingletonJugador.Instance.GetSkinEquipada());
        Assert.False(Objeto("Boton pirata/Precio").activeSelf);
        Assert.True(Objeto("Boton equipar").activeSelf);
        DatosJugador guardado = JsonUtility.FromJson<DatosJugador>(File.ReadAllText(Guardado));
        // Index 0 is the default style and index 1 is pirata. The purchase also rewrites the saved
        // ship paths to the pirata folder.
        Assert.Equal(new[] { true, true, false, false }, guardado.skinsCompradas);
        Assert.Equal("Skins/Pirata/Acorazado", guardado.rutasBarcosDelJugador[0]);

        // With 0 money left, buying caricaturas changes nothing: the style stays unowned, skin 1
        // stays equipped and its price stays visible.
        Orden("click Boton caricaturas", "click Boton comprar");
        Assert.False(SingletonJugador.Instance.GetSkinsCompradas()[2]);
        Assert.Equal(1, SingletonJugador.Instance.GetSkinEquipada());
        Assert.True(Objeto("Boton caricaturas/Precio").activeSelf);
        Assert.True(Objeto("Boton comprar").activeSelf);

        Orden("click Boton volver", "click Boton tienda");
        // Reopening the shop shows the equipped pirata style and no price label for it.
        Assert.True(Muestra(" pirata"));
        Assert.False(Objeto("Boton pirata/Precio").activeSelf);
    }

    [Fact]
    public void ElEstiloEquipadoJuegaLaPartida()
    {
        Perfil(0, 0, 10);
        Orden("click Boton tienda", "click Boton pirata", "click Boton comprar", "click Boton default", "click Boton equipar");
        // Equipping default saves 0, and equipping pirata afterward saves 1.
        Assert.Equal(0, JsonUtility.FromJson<DatosJugador>(File.ReadAllText(Guardado)).skinEquipada);
        Orden("click Boton pirata", "click Boton equipar");
        Assert.Equal(1, JsonUtility.FromJson<DatosJugador>(File.ReadAllText(Guardado)).skinEquipada);

        Orden("click Boton volver", "click Boton continuar", "click Boton acorazado", "point Terreno jugador/1/10");
        // Hovering during placement already shows the pirata variant of the green indicator.
        Assert.NotNull(Objeto("Acorazado indicador verde pirata(Clone)"));
        // Ships are placed on columns 1, 3, 5, 7 and 9 of row 10.
        Orden("press Terreno jugador/1/10", "click Boton crucero", "press Terreno jugador/3/10", "click Boton corbeta", "press Terreno jugador/5/10",
            "click Boton destructor", "press Terreno jugador/7/10", "click Boton fragata", "press Terreno jugador/9/10", "click Boton terminar");
        Assert.Equal("Acorazado pirata(Clone)", Objeto("Terreno jugador/1/10").transform.GetChild(0).name);
        (int columna, int numero) = CeldasEnemigas(false)[0];
        Disparar(columna, numero);
        // The count of four fire sounds is checked after a single Disparar.
        Assert.Equal(4, Veces("sound: Disparo"));

        PerderPartida();
        DispararEnJuegoPiratas[] barcos = Object.FindObjectsOfType<DispararEnJuegoPiratas>();
        Assert.Equal(5, barcos.Length);
        // After the loss, each of the five pirata ships must have its first child's second child
        // inactive and the Animator on its first child's first child enabled.
        foreach (DispararEnJuegoPiratas barco in barcos)
        {
            Assert.False(barco.transform.GetChild(0).GetChild(1).gameObject.activeSelf);
            Assert.True(barco.transform.GetChild(0).GetChild(0).GetComponent<Animator>().enabled);
        }
    }
}
