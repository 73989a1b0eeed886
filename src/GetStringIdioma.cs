/*
 * Holds every English and Spanish UI string in two dictionaries keyed by the same identifiers and
 * serves one of them according to the player's language setting. The first instance becomes the
 * global Instance, is kept across scene loads and fills both tables in Awake; later duplicates
 * remove themselves, so the tables are built once. Text components call GetString with their
 * object names, and the language buttons make them call it again after a switch.
 */
using System.Collections.Generic;
using UnityEngine;

public class GetStringIdioma : MonoBehaviour
{
    /// <summary>
    /// The surviving instance sets this in Awake. GetString callers rely on it being assigned
    /// before their Start runs, which Unity's Awake-before-Start order gives for objects loaded
    /// together.
    /// </summary>
    public static GetStringIdioma Instance;

    /// <summary>
    /// Both tables must hold the same keys: a key present in only one works in that language and
    /// throws KeyNotFoundException in the other.
    /// </summary>
    Dictionary<string, string> ingles = new Dictionary<string, string>();
    Dictionary<string, string> espaniol = new Dictionary<string, string>();

    private void Awake()
    {
        // A second copy, for example from reloading the scene that holds this object, removes its
        // whole GameObject.
        if (Instance != null && Instance != this)
        {
            Destroy(gameObject);
        }
        else
        {
            Instance = this;
            // Keeps Instance and the filled tables alive when scenes change; the tables are filled
            // only in this branch, so they are built once.
            DontDestroyOnLoad(this.gameObject);

            // Dictionary.Add throws on a repeated key, so each key appears once per table, and
            // keys must match the text objects' names exactly as written.
            ingles.Add("menu_principal_titulo", "BATTLESHIP");
            ingles.Add("menu_principal_nueva_partida", "NEW GAME");
            ingles.Add("menu_principal_continuar", "CONTINUE");
            ingles.Add("menu_principal_tienda", "DRYDOCK");
            ingles.Add("menu_principal_salir", "EXIT");
            ingles.Add("menu_principal_logros", "BOSSES");
            ingles.Add("menu_principal_creditos", "CREDITS");

            // Texts for the prompt that asks whether to start a new game, and its two answers.
            ingles.Add("menu_principal_empezar_nueva_partida", "¿START NEW GAME?");
            ingles.Add("menu_principal_empezar_nueva_partida_si", "YES");
            ingles.Add("menu_principal_empezar_nueva_partida_no", "NO");

            ingles.Add("creditos_creado_por", "CREATED BY SAM DOE");

            ingles.Add("tienda_volver", "RETURN");
            ingles.Add("tienda_comprar", "PURCHASE");
            ingles.Add("tienda_equipar", "EQUIP");

            // Header of the in-battle count of ships left.
            ingles.Add("batalla_naval_barcos_restantes", "SHIPS REMAINING");

            // Each ship type has a placement button label and a matching removal label under the
            // sacar_ prefix.
            ingles.Add("acorazado", "Battleship");
            ingles.Add("sacar_acorazado", "Remove battleship");

            ingles.Add("crucero", "Cruiser");
            ingles.Add("sacar_crucero", "Remove cruiser");

            ingles.Add("fragata", "Frigate");
            ingles.Add("sacar_fragata", "Remove frigate");

            ingles.Add("destructor", "Destroyer");
            ingles.Add("sacar_destructor", "Remove destroyer");

            ingles.Add("corbeta", "Corvette");
            ingles.Add("sacar_corbeta", "Remove corvette");

            // Orientation toggle, and the button that ends ship placement and starts the match.
            ingles.Add("orientacion", "Orientation");
            ingles.Add("terminar_posicionamiento", "Start game");

            // End-of-game summary labels; Base and TOTAL read the same in both languages.
            ingles.Add("juego_terminado", "GAME FINISHED");
            ingles.Add("plata_base", "Base:");
            ingles.Add("plata_bonus", "Remaining fleet:");
            ingles.Add("total_plata", "TOTAL:");

            ingles.Add("volver_menu_boton", "RETURN TO MAIN MENU");
            ingles.Add("voler_a_jugar_boton", "PLAY AGAIN");

            // Settings screen texts: screen mode options, language, the two volume sliders and the
            // return button.
            ingles.Add("settings_modo_de_pantalla", "SCREEN MODE");
            ingles.Add("pantalla_completa", "FULLSCREEN");
            ingles.Add("ventana", "WINDOWED");
            ingles.Add("ventana_sin_borde", "BORDERLESS FULLSCREEN");

            // Each language option shows its own name, the same in both tables, so it can be found
            // whichever language is active.
            ingles.Add("idioma", "LANGUAGE");
            ingles.Add("español", "ESPAÑOL");
            ingles.Add("ingles", "ENGLISH");

            ingles.Add("volumen_musica", "MUSIC VOLUME");
            ingles.Add("volumen_efectos", "SOUND EFFECTS VOLUME");
            ingles.Add("volver_menu", "RETURN TO MAIN MENU");

            // Tutorial captions explaining each control and what the cursor colours mean during
            // battle.
            ingles.Add("tutorial_titulo", "How to play");
            ingles.Add("tutorial_continuar", "Continue");
            ingles.Add("tutorial_settings", "Press esc to open settings menu");
            ingles.Add("tutorial_boton_acorazado", "Battleship");
            ingles.Add("tutorial_explicacion_acorazado", "Place ships");
            ingles.Add("tutorial_boton_sacar_acorazado", "Remove battleship");
            ingles.Add("tutorial_explicacion_sacar_acorazado", "Reposition the ship");
            ingles.Add("tutorial_orientacion", "Change orientation of the ship (also with mouse scroll wheel)");
            ingles.Add("tutorial_aleatorio", "Position ships at random");
            ingles.Add("tutorial_terminar", "Starts game");
            ingles.Add("tutorial_barcos_restantes", "SHIPS REMAINING");
            ingles.Add("tutorial_largo_barcos", "Length of enemy ships");
            ingles.Add("tutorial_impacto", "Impact");
            ingles.Add("tutorial_no_impacto", "No impact");
            ingles.Add("tutorial_cursor_verde", "Your turn to shoot");
            ingles.Add("tutorial_cursor_rojo", "Enemy's turn");

            // Names of the boss entries and the return button of the bosses screen.
            ingles.Add("logros_4_acorazadoss", "4 BATTLESHIPS");
            ingles.Add("logros_portaaviones", "AIRCRAFT CARRIER");
            ingles.Add("logros_gran_flota", "GREAT FLEET");
            ingles.Add("logros_submarino", "SUBMARINE");
            ingles.Add("logros_volver_menu", "Return");

            // Spanish table, with the same keys in the same order as the English one above.
            espaniol.Add("menu_principal_titulo", "BATALLA NAVAL");
            espaniol.Add("menu_principal_nueva_partida", "NUEVO JUEGO");
            espaniol.Add("menu_principal_continuar", "CONTINUAR");
            espaniol.Add("menu_principal_tienda", "DIQUE SECO");
            espaniol.Add("menu_principal_salir", "SALIR");
            espaniol.Add("menu_principal_logros", "JEFES");
            espaniol.Add("menu_principal_creditos", "CRÉDITOS");

            espaniol.Add("menu_principal_empezar_nueva_partida", "¿EMPEZAR NUEVA PARTIDA?");
            espaniol.Add("menu_principal_empezar_nueva_partida_si", "SI");
            espaniol.Add("menu_principal_empezar_nueva_partida_no", "NO");

            espaniol.Add("creditos_creado_por", "CREADO POR SAM DOE");

            espaniol.Add("tienda_volver", "VOLVER");
            espaniol.Add("tienda_comprar", "COMPRAR");
            espaniol.Add("tienda_equipar", "EQUIPAR");

            espaniol.Add("batalla_naval_barcos_restantes", "BARCOS RESTANTES");

            espaniol.Add("acorazado", "Acorazado");
            espaniol.Add("sacar_acorazado", "Remover acorazado");

            espaniol.Add("crucero", "Crucero");
            espaniol.Add("sacar_crucero", "Remover crucero");

            espaniol.Add("fragata", "Fragata");
            espaniol.Add("sacar_fragata", "Remover fragata");

            espaniol.Add("destructor", "Destructor");
            espaniol.Add("sacar_destructor", "Remover destructor");

            espaniol.Add("corbeta", "Corbeta");
            espaniol.Add("sacar_corbeta", "Remover corbeta");

            espaniol.Add("orientacion", "Orientación");
            espaniol.Add("terminar_posicionamiento", "Empezar juego");

            espaniol.Add("juego_terminado", "JUEGO TERMINADO");
            espaniol.Add("plata_base", "Base:");
            espaniol.Add("plata_bonus", "Flota restante:");
            espaniol.Add("total_plata", "TOTAL:");

            espaniol.Add("volver_menu_boton", "VOLVER AL MENÚ PRINCIPAL");
            espaniol.Add("voler_a_jugar_boton", "VOLVER A JUGAR");

            espaniol.Add("settings_modo_de_pantalla", "MODO DE PANTALLA");
            espaniol.Add("pantalla_completa", "PANTALLA COMPLETA");
            espaniol.Add("ventana", "VENTANA");
            espaniol.Add("ventana_sin_borde", "VENTANA SIN BORDES");

            espaniol.Add("idioma", "IDIOMA");
            espaniol.Add("español", "ESPAÑOL");
            espaniol.Add("ingles", "ENGLISH");

            espaniol.Add("volumen_musica", "VOLUMEN DE LA MÚSICA");
            espaniol.Add("volumen_efectos", "VOLUMEN DE EFECTOS DE SONIDO");
            espaniol.Add("volver_menu", "VOLVER AL MENÚ PRINCIPAL");

            espaniol.Add("tutorial_titulo", "Cómo jugar");
            espaniol.Add("tutorial_continuar", "Continuar");
            espaniol.Add("tutorial_settings", "Presiona esc para abrir el menú de configuración");
            espaniol.Add("tutorial_boton_acorazado", "Acorazado");
            espaniol.Add("tutorial_explicacion_acorazado", "Posiciona barcos");
            espaniol.Add("tutorial_boton_sacar_acorazado", "Remover acorazado");
            espaniol.Add("tutorial_explicacion_sacar_acorazado", "Vuelve a posicionar el barco");
            espaniol.Add("tutorial_orientacion", "Cambia la orientación del barco (también con la rueda del mouse)");
            espaniol.Add("tutorial_aleatorio", "Coloca barcos de forma aleatoria");
            espaniol.Add("tutorial_terminar", "Empieza el juego");
            espaniol.Add("tutorial_barcos_restantes", "BARCOS RESTANTES");
            espaniol.Add("tutorial_largo_barcos", "Largo de los barcos enemigos");
            espaniol.Add("tutorial_impacto", "Impacto");
            espaniol.Add("tutorial_no_impacto", "Sin impacto");
            espaniol.Add("tutorial_cursor_verde", "Tu turno de disparar");
            espaniol.Add("tutorial_cursor_rojo", "Turno del enemigo");

            espaniol.Add("logros_4_acorazadoss", "4 ACORAZADOS");
            espaniol.Add("logros_portaaviones", "PORTAAVIONES");
            espaniol.Add("logros_gran_flota", "GRAN FLOTA");
            espaniol.Add("logros_submarino", "SUBMARINO");
            espaniol.Add("logros_volver_menu", "Volver");
        }
    }

    /// <summary>
    /// Returns the text for key in the active language: idioma 0 reads the English table and any
    /// other value, such as 1, reads the Spanish one. It needs the player singleton to exist, and
    /// an unknown key throws instead of falling back.
    /// </summary>
    public string GetString(string key)
    {
        if (SingletonJugador.Instance.GetIdioma() == 0)
        {
            return ingles[key];
        }
        else
        {
            return espaniol[key];
        }
    }
}
