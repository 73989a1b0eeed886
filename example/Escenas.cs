/*
 * The game's scenes, as Unity's editor would hold them: only the objects the scripts look up by
 * name, reach by child index or get wired to, with buttons wired as the inspector wires them.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using static Construir;

public static class Escenas
{
    /// <summary>
    /// These names serve both as the names SceneManager loads and as the keys the builders are
    /// registered under in Reproductor.
    /// </summary>
    public const string Menu = "menu principal";
    public const string Batalla = "batalla naval";
    public const string Tutorial = "tutorial";
    public const string Tienda = "tienda";
    public const string Logros = "logros";

    /// <summary>
    /// Made once in Registrar and shared by every later build of a scene.
    /// </summary>
    private static AudioClip musicaMenu;
    private static AudioClip clic;

    /// <summary>
    /// Must run before any scene loads. Each call adds another sceneLoaded handler, so a second
    /// call would make Musica run twice on each menu load.
    /// </summary>
    public static void Registrar()
    {
        // Prefabs.Registrar comes first because the builders read Prefabs fields whenever a scene
        // is built.
        Prefabs.Registrar();
        musicaMenu = Clip("Musica menu");
        clic = Clip("Clic");
        Reproductor.RegistrarEscena(Menu, MenuPrincipal);
        // The battle and the tutorial share one builder. The flag only decides whether the
        // tutorial panel starts shown.
        Reproductor.RegistrarEscena(Batalla, () => Partida(false));
        Reproductor.RegistrarEscena(Tutorial, () => Partida(true));
        Reproductor.RegistrarEscena(Tienda, TiendaDeEstilos);
        Reproductor.RegistrarEscena(Logros, PantallaDeJefes);
        // Runs on every menu load and relies on SingletonJugador.Instance being set by the time
        // sceneLoaded fires.
        SceneManager.sceneLoaded += (escena, modo) =>
        {
            if (escena.name == Menu)
            {
                SingletonJugador.Instance.Musica(musicaMenu);
            }
        };
    }

    /// <summary>
    /// Builds the menu scene in order: the player object with its two audio sources, the language
    /// lookup, the camera, the main canvas, the hidden credits canvas, the settings canvas, and
    /// finally the scenery.
    /// </summary>
    private static void MenuPrincipal()
    {
        GameObject jugador = Objeto("SingletonJugador");
        jugador.AddComponent<SingletonJugador>();
        // Musica loops. Efectos is the source used for one-shot sounds such as the click.
        Objeto("Musica", jugador).AddComponent<AudioSource>().loop = true;
        Objeto("Efectos", jugador).AddComponent<AudioSource>();
        Objeto("GetStringIdioma").AddComponent<GetStringIdioma>();
        Camara(0, 500, 0);

        GameObject menu = Objeto("Canvas menu");
        // NuevaPartidaMenuPrincipal and CambiarEscena share the canvas. The button lambdas capture
        // cambiar, so their clicks load scenes through it.
        NuevaPartidaMenuPrincipal nuevaPartida = menu.AddComponent<NuevaPartidaMenuPrincipal>();
        CambiarEscena cambiar = menu.AddComponent<CambiarEscena>();
        Texto("menu_principal_titulo", menu);
        // Only the click sound is wired here. The button itself is handed to
        // NuevaPartidaMenuPrincipal.
        nuevaPartida.botonNuevaPartida = BotonMenu("Boton nueva partida", menu, "menu_principal_nueva_partida", null);
        // Continuar is stored as its GameObject, not as the Button.
        nuevaPartida.botonContinuar = BotonMenu("Boton continuar", menu, "menu_principal_continuar", () => cambiar.CargarEscena(Batalla)).gameObject;
        BotonMenu("Boton tienda", menu, "menu_principal_tienda", () => cambiar.CargarEscena(Tienda));
        BotonMenu("Boton logros", menu, "menu_principal_logros", () => cambiar.CargarEscena(Logros));
        BotonMenu("Boton creditos", menu, "menu_principal_creditos", cambiar.AbrirCanvas);
        BotonMenu("Boton salir", menu, "menu_principal_salir", cambiar.SalirDelJuego);
        // The confirmation sign starts hidden. It holds its question text and the yes and no
        // buttons, which are wired with the click sound only.
        nuevaPartida.cartelNuevaPartida = Objeto("Cartel nueva partida", menu, 0, 0, 0, false);
        Texto("menu_principal_empezar_nueva_partida", nuevaPartida.cartelNuevaPartida);
        nuevaPartida.botonCartelSi = BotonMenu("Boton si", nuevaPartida.cartelNuevaPartida, "menu_principal_empezar_nueva_partida_si", null);
        nuevaPartida.botonCartelNo = BotonMenu("Boton no", nuevaPartida.cartelNuevaPartida, "menu_principal_empezar_nueva_partida_no", null);

        // The credits canvas starts hidden and is stored as cambiar.canvas, the CambiarEscena
        // whose AbrirCanvas the credits button calls.
        GameObject creditos = Objeto("Canvas creditos", null, 0, 0, 0, false);
        cambiar.canvas = creditos;
        AccederURL url = creditos.AddComponent<AccederURL>();
        Texto("creditos_creado_por", creditos);
        // A null key gives these two buttons no text child.
        BotonMenu("Boton instagram", creditos, null, url.BotonInstagram);
        BotonMenu("Boton portafolio", creditos, null, url.BotonPortafolio);

        CanvasSettings();
        Escenario.Menu();
    }

    /// <summary>
    /// A menu button also plays the click through the player's sound source.
    /// </summary>
    private static Button BotonMenu(string nombre, GameObject padre, string clave, UnityEngine.Events.UnityAction accion)
    {
        // The click sound is added first, so it plays before accion. UnityEvent calls runtime
        // listeners in the order they were added.
        Button boton = Boton(nombre, padre, clave, () => SingletonJugador.Instance.Sonido(clic));
        if (accion != null)
        {
            boton.onClick.AddListener(accion);
        }
        return boton;
    }

    private static Camera Camara(float x, float y, float z)
    {
        GameObject camara = Objeto("Main Camera", null, x, y, z);
        // The tag lets Camera.main find this camera, both for game scripts and for Consola's press
        // and point.
        camara.tag = "MainCamera";
        return camara.AddComponent<Camera>();
    }

    /// <summary>
    /// The settings canvas of every scene: its panel (child 0) opens with Escape.
    /// </summary>
    private static GameObject CanvasSettings()
    {
        // Builds the settings canvas with its hidden panel. The screen-mode buttons get no
        // listener here; they are handed to Settings. Each slider is given to Settings and also
        // forwards its changes to SlidersAudio. The panel is returned, not the canvas, and only
        // the battle scene keeps it.
        GameObject canvas = Objeto("Canvas settings");
        Settings settings = canvas.AddComponent<Settings>();
        CambiarIdiomaSettings idioma = canvas.AddComponent<CambiarIdiomaSettings>();
        SlidersAudio sliders = canvas.AddComponent<SlidersAudio>();
        CambiarEscena cambiar = canvas.AddComponent<CambiarEscena>();
        GameObject panel = Objeto("Panel settings", canvas, 0, 0, 0, false);
        Texto("settings_modo_de_pantalla", panel);
        settings.botonPantallaCompleta = Boton("Boton pantalla completa", panel, "pantalla_completa");
        settings.botonVentana = Boton("Boton ventana", panel, "ventana");
        settings.botonVentanaSinBordes = Boton("Boton ventana sin borde", panel, "ventana_sin_borde");
        Texto("idioma", panel);
        // The language buttons call CambiarIdiomaSettings directly. Being made with Boton rather
        // than BotonMenu, they play no click.
        Boton("Boton español", panel, "español", idioma.Espaniol);
        Boton("Boton ingles", panel, "ingles", idioma.Ingles);
        Texto("volumen_musica", panel);
        settings.sliderMusica = Objeto("Slider musica", panel).AddComponent<Slider>();
        settings.sliderMusica.onValueChanged.AddListener(sliders.CambiarVolumenMusica);
        Texto("volumen_efectos", panel);
        settings.sliderSonido = Objeto("Slider efectos", panel).AddComponent<Slider>();
        settings.sliderSonido.onValueChanged.AddListener(sliders.CambiarVolumenSonido);
        // Returning to the menu goes through this canvas's own CambiarEscena.
        Boton("Boton volver menu", panel, "volver_menu", () => cambiar.CargarEscena(Menu));
        return panel;
    }

    /// <summary>
    /// Builds ten columns named "1" to "10" at x 50, 150 … 950. Each column holds ten cells named
    /// "1" to "10", at z 1050 - 100 * numero, which runs from 950 down to 50. Each cell is a 100 ×
    /// 100 box, so the cells tile 0..1000 on both axes. For example, column 3, cell 7 sits at local
    /// (250, -10, 350). Consola.Tablero reads cells by these child indexes.
    /// </summary>
    private static GameObject Terreno(string nombre, float x, float z, string tag)
    {
        GameObject terreno = Objeto(nombre, null, x, 0, z);
        for (int columna = 1; columna <= 10; columna++)
        {
            GameObject col = Objeto(columna.ToString(), terreno, 100 * columna - 50, 0, 0);
            for (int numero = 1; numero <= 10; numero++)
            {
                GameObject celda = Objeto(numero.ToString(), col, 0, -10, 1050 - 100 * numero);
                // Enemy cells get the tag "enemigo", and the player's cells stay "Untagged".
                celda.tag = tag;
                celda.AddComponent<Celda>();
                celda.AddComponent<BoxCollider>().size = new Vector3(100, 2, 100);
            }
        }
        return terreno;
    }

    /// <summary>
    /// The match scene; the tutorial is the same scene with its panel open. The player's board
    /// lies at x 0..1000, z 0..1000, with its cells at height -10 (shells from the launcher stop
    /// below -5); the enemy's waits far off until EmpezarJuego moves it to x 1350.
    /// </summary>
    private static void Partida(bool tutorial)
    {
        // The camera stands 1500 up over x 1200, z 500, between the player's board and where the
        // enemy's board ends up.
        Camara(1200, 1500, 500);
        Objeto("Sonido").AddComponent<AudioSource>();
        LanzadorBalas lanzador = Objeto("Lanzador balas", null, 500, 400, 1200).AddComponent<LanzadorBalas>();
        lanzador.balas = Prefabs.bala;
        lanzador.balasInvisibles = Prefabs.balaInvisible;
        lanzador.avion = Prefabs.avion;
        // velocidad is private on LanzadorBalas, so it is set by reflection.
        Campo(lanzador, "velocidad", 1500f);
        lanzador.audioClip1 = Clip("Cañonazo 1");
        lanzador.audioClip2 = Clip("Cañonazo 2");
        lanzador.pingSubmarino1 = Clip("Ping 1");
        lanzador.pingSubmarino2 = Clip("Ping 2");
        GameObject terrenoJugador = Terreno("Terreno jugador", 0, 0, "Untagged");
        GameObject terrenoEnemigo = Terreno("Terreno enemigo", 1350, 5000, "enemigo");

        // All the controllers share one object. Every one except ColocarBarcos starts disabled, so
        // only ship placement runs when the scene opens.
        GameObject controlador = Objeto("Controlador principal");
        GameManager gameManager = controlador.AddComponent<GameManager>();
        gameManager.enabled = false;
        ColocarBarcos colocar = controlador.AddComponent<ColocarBarcos>();
        ControladorJugador jugador = controlador.AddComponent<ControladorJugador>();
        jugador.enabled = false;
        ControladorEnemigo enemigo = controlador.AddComponent<ControladorEnemigo>();
        enemigo.enabled = false;
        ControladorSegundoJefe segundoJefe = controlador.AddComponent<ControladorSegundoJefe>();
        segundoJefe.enabled = false;
        ControladorSubmarino submarino = controlador.AddComponent<ControladorSubmarino>();
        submarino.enabled = false;
        CanvasEnemigosVivos enemigosVivos = controlador.AddComponent<CanvasEnemigosVivos>();
        enemigosVivos.enabled = false;
        // The three enemy controllers get the player's board as their target. GameManager and
        // ColocarBarcos get the enemy's board.
        enemigo.terrenoDelJugador = terrenoJugador;
        segundoJefe.terrenoDelJugador = terrenoJugador;
        submarino.terrenoDelJugador = terrenoJugador;
        gameManager.terrenoDelEnemigo = terrenoEnemigo;
        gameManager.cruz = Prefabs.cruz;
        gameManager.splashAgua = Prefabs.splash;
        gameManager.sonidoAgua = Clip("Agua");
        colocar.terrenoDelJugador = terrenoJugador;
        colocar.terrenoDelEnemigo = terrenoEnemigo;
        colocar.barcos = Prefabs.flotaEnemiga;
        // The cursors are blank 32 × 32 textures that carry only a name.
        jugador.cursorVerde = new Texture2D(32, 32) { name = "Cursor verde" };
        jugador.cursorRojo = new Texture2D(32, 32) { name = "Cursor rojo" };

        GameObject poner = Objeto("Canvas poner barcos");
        colocar.canvasPonerBarcos = poner;
        colocar.botonAcorazado = Boton("Boton acorazado", poner, "acorazado");
        colocar.botonCrucero = Boton("Boton crucero", poner, "crucero");
        colocar.botonFragata = Boton("Boton fragata", poner, "fragata");
        colocar.botonCorbeta = Boton("Boton corbeta", poner, "corbeta");
        colocar.botonDestructor = Boton("Boton destructor", poner, "destructor");
        // The five remove buttons and the finish button start hidden.
        colocar.botonSacarAcorazado = Boton("Boton sacar acorazado", poner, "sacar_acorazado", null, false);
        colocar.botonSacarCrucero = Boton("Boton sacar crucero", poner, "sacar_crucero", null, false);
        colocar.botonSacarFragata = Boton("Boton sacar fragata", poner, "sacar_fragata", null, false);
        colocar.botonSacarCorbeta = Boton("Boton sacar corbeta", poner, "sacar_corbeta", null, false);
        colocar.botonSacarDestructor = Boton("Boton sacar destructor", poner, "sacar_destructor", null, false);
        colocar.botonOrientacion = Boton("Boton orientacion", poner, "orientacion");
        // With a null key, the random-placement button gets no text child.
        colocar.botonColocarAleatorio = Boton("Boton aleatorio", poner, null);
        colocar.botonTerminarPosicionamiento = Boton("Boton terminar", poner, "terminar_posicionamiento", null, false);

        GameObject restantes = Objeto("Canvas barcos restantes");
        Texto("batalla_naval_barcos_restantes", restantes);
        // Seven untranslated texts, Largo 1 to 7, whose content is left to CanvasEnemigosVivos.
        TextMeshProUGUI[] largos = new TextMeshProUGUI[7];
        for (int i = 0; i < 7; i++)
        {
            largos[i] = Texto("Largo " + (i + 1), restantes, false);
        }
        enemigosVivos.textoLargo1 = largos[0];
        enemigosVivos.textoLargo2 = largos[1];
        enemigosVivos.textoLargo3 = largos[2];
        enemigosVivos.textoLargo4 = largos[3];
        enemigosVivos.textoLargo5 = largos[4];
        enemigosVivos.textoLargo6 = largos[5];
        enemigosVivos.textoLargo7 = largos[6];

        // The end-of-game canvas starts hidden. Its labels are translated, while the three amounts
        // are untranslated texts handed to GameManager.
        GameObject terminado = Objeto("Canvas juego terminado", null, 0, 0, 0, false);
        CambiarEscena cambiar = terminado.AddComponent<CambiarEscena>();
        gameManager.canvasJuegoTerminado = terminado;
        Texto("juego_terminado", terminado);
        Texto("plata_base", terminado);
        gameManager.textoPlataBase = Texto("Plata base", terminado, false);
        Texto("plata_bonus", terminado);
        gameManager.textoPlataBonus = Texto("Plata bonus", terminado, false);
        Texto("total_plata", terminado);
        gameManager.textoTotal = Texto("Plata total", terminado, false);
        Boton("Boton volver menu", terminado, "volver_menu_boton", () => cambiar.CargarEscena(Menu));
        // Playing again loads the battle scene, even after the tutorial.
        Boton("Boton volver a jugar", terminado, "voler_a_jugar_boton", () => cambiar.CargarEscena(Batalla));

        // A free-standing, untranslated text named Time Scale that carries AdjustTimeScale.
        Texto("Time Scale", null, false).gameObject.AddComponent<AdjustTimeScale>();
        // In this scene, the settings panel goes to ControladorJugador.
        jugador.canvasSettings = CanvasSettings();

        // The tutorial panel is active only when tutorial is true. Its continue button hides it.
        GameObject panel = Objeto("Panel tutorial", null, 0, 0, 0, tutorial);
        foreach (string clave in new[] { "tutorial_titulo", "tutorial_settings", "tutorial_boton_acorazado", "tutorial_explicacion_acorazado", "tutorial_boton_sacar_acorazado", "tutorial_explicacion_sacar_acorazado", "tutorial_orientacion", "tutorial_aleatorio", "tutorial_terminar", "tutorial_barcos_restantes", "tutorial_largo_barcos", "tutorial_impacto", "tutorial_no_impacto", "tutorial_cursor_verde", "tutorial_cursor_rojo" })
        {
            Texto(clave, panel);
        }
        Boton("Boton continuar tutorial", panel, "tutorial_continuar", () => panel.SetActive(false));
    }

    private static void TiendaDeEstilos()
    {
        // The shop scene. The five ship positions stand 100 apart, from x -200 to 200.
        Camara(0, 500, 0);
        GameObject tienda = Objeto("Tienda");
        PosicionadorBarcos posicionador = tienda.AddComponent<PosicionadorBarcos>();
        CambiarEscena cambiar = tienda.AddComponent<CambiarEscena>();
        posicionador.posicionAcorazado = Objeto("Posicion acorazado", tienda, -200, 0, 0);
        posicionador.posicionCrucero = Objeto("Posicion crucero", tienda, -100, 0, 0);
        posicionador.posicionDestructor = Objeto("Posicion destructor", tienda, 0, 0, 0);
        posicionador.posicionCorbeta = Objeto("Posicion corbeta", tienda, 100, 0, 0);
        posicionador.posicionFragata = Objeto("Posicion fragata", tienda, 200, 0, 0);
        posicionador.botonComprarSkin = Boton("Boton comprar", tienda, "tienda_comprar");
        posicionador.botonEquiparSkin = Boton("Boton equipar", tienda, "tienda_equipar");
        // The Default style has no price. The other three styles go through BotonConPrecio.
        posicionador.botonDefault = Boton("Boton default", tienda, null);
        posicionador.botonPirata = BotonConPrecio("Boton pirata", tienda);
        posicionador.botonCaricaturas = BotonConPrecio("Boton caricaturas", tienda);
        posicionador.botonFuturista = BotonConPrecio("Boton futuristas", tienda);
        posicionador.textoPlataJugador = Texto("Plata", tienda, false);
        Boton("Boton volver", tienda, "tienda_volver", () => cambiar.CargarEscena(Menu));
        CanvasSettings();
    }

    private static Button BotonConPrecio(string nombre, GameObject padre)
    {
        // The button gets no key text, only a child "Precio" whose untranslated text is set to
        // "$10".
        Button boton = Boton(nombre, padre, null);
        Texto("Precio", boton.gameObject, false).text = "$10";
        return boton;
    }

    private static void PantallaDeJefes()
    {
        Camara(0, 500, 0);
        GameObject logros = Objeto("Logros");
        ControladorLogros controlador = logros.AddComponent<ControladorLogros>();
        MoverCamaraLogros mover = logros.AddComponent<MoverCamaraLogros>();
        CambiarEscena cambiar = logros.AddComponent<CambiarEscena>();
        controlador.candado = new Sprite { name = "Candado" };
        // The boards come in pairs: each even index is the unlocked board and the next index is
        // its locked version.
        GameObject[] t = Prefabs.tableros;
        controlador.cuatroAcorazados = t[0];
        controlador.cuatroAcorazadosBloqueado = t[1];
        controlador.portaaviones = t[2];
        controlador.portaavionesBloqueado = t[3];
        controlador.granFlota = t[4];
        controlador.granFlotaBloqueado = t[5];
        controlador.submarino = t[6];
        controlador.submarinoBloqueado = t[7];
        // Each board position and its padlock image share one x, with the padlock 10 units higher.
        float[] xs = { -1940, 29.2f, 2008.2f, 3992 };
        string[] claves = { "logros_4_acorazadoss", "logros_portaaviones", "logros_gran_flota", "logros_submarino" };
        GameObject[] posiciones = new GameObject[4];
        Image[] candados = new Image[4];
        TextMeshProUGUI[] textos = new TextMeshProUGUI[4];
        for (int i = 0; i < 4; i++)
        {
            posiciones[i] = Objeto("Posicion tablero " + (i + 1), logros, xs[i], 0, 42);
            candados[i] = Objeto("Candado tablero " + (i + 1), logros, xs[i], 10, 42).AddComponent<Image>();
            // The texts get no position of their own and sit at the origin of Logros.
            textos[i] = Texto(claves[i], logros);
        }
        controlador.posicionTablero1 = posiciones[0];
        controlador.posicionTablero2 = posiciones[1];
        controlador.posicionTablero3 = posiciones[2];
        controlador.posicionTablero4 = posiciones[3];
        controlador.candadoTablero1 = candados[0];
        controlador.candadoTablero2 = candados[1];
        controlador.candadoTablero3 = candados[2];
        controlador.candadoTablero4 = candados[3];
        controlador.textoTablero1 = textos[0];
        controlador.textoTablero2 = textos[1];
        controlador.textoTablero3 = textos[2];
        controlador.textoTablero4 = textos[3];
        // The arrow buttons get no listener here. They are handed to MoverCamaraLogros.
        mover.botonIzquierda = Boton("Boton izquierda", logros, null);
        mover.botonDerecha = Boton("Boton derecha", logros, null);
        Boton("Boton volver", logros, "logros_volver_menu", () => cambiar.CargarEscena(Menu));
        CanvasSettings();
    }
}
