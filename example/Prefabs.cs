/*
 * The game's prefabs, as blank placeholders built in code: no meshes, only the components and the
 * children at the indexes the scripts read. Ship styles and indicators are registered under the
 * Resources paths that SingletonJugador and PosicionadorBarcos load.
 */
using UnityEngine;
using static Construir;

public static class Prefabs
{
    /// <summary>
    /// The order of Tipos fixes the first five entries of flotaEnemiga and the indicator paths.
    /// </summary>
    public static readonly string[] Tipos = { "Acorazado", "Corbeta", "Crucero", "Destructor", "Fragata" };
    public static readonly string[] Estilos = { "Default", "Pirata", "Caricaturas", "Futuristas" };

    /// <summary>
    /// The enemy fleet in ColocarBarcos' order: the five default ships, the carrier, the
    /// submarine.
    /// </summary>
    public static GameObject[] flotaEnemiga;
    /// <summary>
    /// These fields stay null until Registrar runs.
    /// </summary>
    public static GameObject balaBarco;
    public static GameObject bala;
    public static GameObject balaInvisible;
    public static GameObject avion;
    public static GameObject splash;
    public static GameObject cruz;
    public static GameObject balaMenu;
    public static GameObject[] tableros;

    /// <summary>
    /// The order matters. balaBarco must exist before Barco wires it into every skin. The skins
    /// must be registered before the fleet loads the Default ones back by path. bala, balaInvisible
    /// and avion must be set before Escenas.Partida reads them.
    /// </summary>
    public static void Registrar()
    {
        balaBarco = Reproductor.ComoAsset(() => Objeto("Bala barco").AddComponent<BalasDisparadasBarco>().gameObject);
        bala = Reproductor.ComoAsset(() => Objeto("Bala"));
        balaInvisible = Reproductor.ComoAsset(() => Objeto("Bala invisible"));
        splash = Reproductor.ComoAsset(() => Objeto("Splash agua"));
        cruz = Reproductor.ComoAsset(() => Objeto("Cruz"));
        balaMenu = Reproductor.ComoAsset(() => Objeto("Bala menu").AddComponent<VueloBalasMenuPrincipal>().gameObject);
        // The plane and its bomb are separate root objects. The plane holds the bomb in
        // vuelo.bomba, with a fall speed of 300 and a flight speed of 600.
        avion = Reproductor.ComoAsset(() =>
        {
            Bomba bomba = Objeto("Bomba").AddComponent<Bomba>();
            bomba.velocidadCaida = 300;
            VueloAvion vuelo = Objeto("Avion").AddComponent<VueloAvion>();
            vuelo.velocidad = 600;
            vuelo.bomba = bomba.gameObject;
            return vuelo.gameObject;
        });
        // Four styles times five types gives 20 skins, registered under "Skins/<style>/<type>",
        // for example "Skins/Pirata/Crucero".
        foreach (string estilo in Estilos)
        {
            foreach (string tipo in Tipos)
            {
                Reproductor.RegistrarRecurso("Skins/" + estilo + "/" + tipo, Barco(tipo, estilo));
            }
        }
        foreach (string estilo in new[] { "Default", "Pirata" })
        {
            // Only Default and Pirata get indicators: one red and one green per type, 20 in all.
            // The path never says "pirata", but the pirate object's name ends with it.
            // "Indicadores/Pirata/Rojos/Corbeta indicador rojo" gives the object "Corbeta
            // indicador rojo pirata".
            string marca = estilo == "Pirata" ? " pirata" : "";
            foreach (string tipo in Tipos)
            {
                // Each foreach iteration has its own tipo, so each deferred lambda builds the name
                // of its own type.
                Reproductor.RegistrarRecurso("Indicadores/" + estilo + "/Rojos/" + tipo + " indicador rojo", Reproductor.ComoAsset(() => Objeto(tipo + " indicador rojo" + marca)));
                Reproductor.RegistrarRecurso("Indicadores/" + estilo + "/Verdes/" + tipo + " indicador verde", Reproductor.ComoAsset(() => Objeto(tipo + " indicador verde" + marca)));
            }
        }
        flotaEnemiga = new GameObject[7];
        for (int i = 0; i < 5; i++)
        {
            // Loads the five Default skins back by path, at indexes 0 to 4 in the order of Tipos.
            flotaEnemiga[i] = Resources.Load<GameObject>("Skins/Default/" + Tipos[i]);
        }
        // The carrier has 4 fires and 3 explosions. The submarine has 1 of each.
        flotaEnemiga[5] = Jefe<ManejadorFuegosPortaaviones>("Portaaviones", 4, 3);
        flotaEnemiga[6] = Jefe<ManejadorFuegoSubmarino>("Submarino", 1, 1);
        string[] nombresTableros = { "Cuatro acorazados", "Portaaviones", "Gran flota", "Submarino" };
        tableros = new GameObject[8];
        for (int i = 0; i < 4; i++)
        {
            // nombre is declared inside the loop, so each lambda captures its own name. "Tablero
            // portaaviones" lands at index 2 and "Tablero portaaviones bloqueado" at index 3.
            string nombre = "Tablero " + nombresTableros[i].ToLower();
            tableros[2 * i] = Reproductor.ComoAsset(() => Objeto(nombre));
            tableros[2 * i + 1] = Reproductor.ComoAsset(() => Objeto(nombre + " bloqueado"));
        }
    }

    /// <summary>
    /// A boss's own ship: its fire handler, the model, its fires and explosions.
    /// </summary>
    private static GameObject Jefe<T>(string nombre, int fuegos, int explosiones) where T : Component
    {
        return Reproductor.ComoAsset(() =>
        {
            GameObject barco = Objeto(nombre);
            // T must declare the fields sonidoFuego and sonidoExplosion, because Sonidos sets them
            // by name.
            Sonidos(barco.AddComponent<T>());
            Restos(barco, fuegos, explosiones);
            return barco;
        });
    }

    /// <summary>
    /// The fire and explosion sounds that every fire handler plays.
    /// </summary>
    private static void Sonidos(Component manejador)
    {
        Campo(manejador, "sonidoFuego", Clip("Fuego"));
        Campo(manejador, "sonidoExplosion", Clip("Explosion"));
    }

    /// <summary>
    /// Child 0 the model, then the fires and the explosions, hidden until the ship burns.
    /// </summary>
    private static void Restos(GameObject barco, int fuegos, int explosiones)
    {
        // A "Modelo" child is added only when the ship has no children yet. Barco's model
        // therefore stays child 0, and a boss gets one here. A carrier ends with Modelo at 0,
        // Fuego 1–4 at 1–4, and Explosion 1–3 at 5–7.
        if (barco.transform.childCount == 0)
        {
            Objeto("Modelo", barco);
        }
        for (int i = 1; i <= fuegos; i++)
        {
            // The fires start hidden, 5 units up, at z 10, 20 and onward.
            Objeto("Fuego " + i, barco, 0, 5, 10 * i, false);
        }
        for (int i = 1; i <= explosiones; i++)
        {
            Efecto("Explosion " + i, barco);
        }
    }

    /// <summary>
    /// A player's ship of one style. Default, cartoon and futuristic ships carry the turrets that
    /// ManejadorFuegosBarco animates (at the model's indexes for each type) and DispararEnJuego
    /// aims; pirate ships carry a mast and ropes and the five muzzles of a broadside.
    /// </summary>
    private static GameObject Barco(string tipo, string estilo)
    {
        return Reproductor.ComoAsset(() =>
        {
            // A Default ship keeps the bare type name. Other styles append the style in lower
            // case, as in "Crucero caricaturas".
            GameObject barco = Objeto(estilo == "Default" ? tipo : tipo + " " + estilo.ToLower());
            AnimacionFlotar flotar = barco.AddComponent<AnimacionFlotar>();
            Campo(flotar, "multiplicadorTraslacion", 2f);
            Campo(flotar, "alturaY", 4f);
            Campo(flotar, "minimoY", 10f);
            GameObject modelo = Objeto("Modelo", barco);
            if (estilo == "Pirata")
            {
                // The mast's Animator is added disabled.
                Objeto("Mastil", modelo).AddComponent<Animator>().enabled = false;
                Objeto("Cuerdas", modelo);
                Sonidos(barco.AddComponent<ManejadorFuegosPirata>());
                DispararEnJuegoPiratas disparar = barco.AddComponent<DispararEnJuegoPiratas>();
                disparar.balas = balaBarco;
                disparar.sonidoDisparo = Clip("Disparo");
                // Four broadside muzzles stand at x -10, at z -20, -10, 10 and 20, plus a bow
                // muzzle at z 40. All start hidden.
                disparar.fuego1 = Objeto("Cañon 1", modelo, -10, 5, -20, false);
                disparar.fuego2 = Objeto("Cañon 2", modelo, -10, 5, -10, false);
                disparar.fuego3 = Objeto("Cañon 3", modelo, -10, 5, 10, false);
                disparar.fuego4 = Objeto("Cañon 4", modelo, -10, 5, 20, false);
                disparar.fuegoAdelante = Objeto("Cañon proa", modelo, 0, 5, 40, false);
            }
            else
            {
                // Lists the indexes of the hull pieces that become turrets, in turret order. For
                // an Acorazado, pieces 11, 8, 9 and 10 become turrets 1 to 4. A Fragata falls to
                // the last case, pieces 1 and 2.
                int[] torretas = tipo == "Acorazado" ? new[] { 11, 8, 9, 10 } : tipo == "Crucero" ? new[] { 7, 8, 6 } : tipo == "Corbeta" ? new[] { 1, 0 } : tipo == "Destructor" ? new[] { 2, 3 } : new[] { 1, 2 };
                // Each index in torretas is below this count. The pieces run along z from -50 in
                // steps of 10.
                int piezas = tipo == "Acorazado" ? 12 : tipo == "Crucero" ? 9 : tipo == "Corbeta" ? 2 : tipo == "Destructor" ? 4 : 3;
                GameObject casco = Objeto("Casco", modelo);
                GameObject[] partes = new GameObject[piezas];
                for (int i = 0; i < piezas; i++)
                {
                    partes[i] = Objeto("Pieza " + i, casco, 0, 5, 10 * i - 50);
                }
                Sonidos(barco.AddComponent<ManejadorFuegosBarco>());
                DispararEnJuego disparar = barco.AddComponent<DispararEnJuego>();
                disparar.balas = balaBarco;
                disparar.sonidoDisparo = Clip("Disparo");
                GameObject[] fogonazos = new GameObject[torretas.Length];
                for (int i = 0; i < torretas.Length; i++)
                {
                    // Each chosen piece is renamed "Torreta n", given a disabled Animator, and
                    // given a hidden flash 5 units ahead.
                    partes[torretas[i]].name = "Torreta " + (i + 1);
                    partes[torretas[i]].AddComponent<Animator>().enabled = false;
                    fogonazos[i] = Objeto("Fogonazo", partes[torretas[i]], 0, 0, 5, false);
                }
                // Turrets 1 and 2 are always set. Turret 3 is set for Acorazado and Crucero, and
                // turret 4 only for Acorazado.
                disparar.torreta1 = partes[torretas[0]];
                disparar.torreta2 = partes[torretas[1]];
                disparar.fuego1 = fogonazos[0];
                disparar.fuego2 = fogonazos[1];
                if (torretas.Length > 2)
                {
                    disparar.torreta3 = partes[torretas[2]];
                    disparar.fuego3 = fogonazos[2];
                }
                if (torretas.Length > 3)
                {
                    disparar.torreta4 = partes[torretas[3]];
                    disparar.fuego4 = fogonazos[3];
                }
            }
            // Fires number 4 for an Acorazado, 3 for a Crucero and 2 for the others, with 3
            // explosions each. Restos adds no second model, since Modelo is already child 0.
            Restos(barco, tipo == "Acorazado" ? 4 : tipo == "Crucero" ? 3 : 2, 3);
            return barco;
        });
    }
}
