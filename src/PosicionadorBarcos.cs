/*
 * Builds a preview of the five ship types in a chosen style and runs the style shop around it.
 * Each style button destroys the five current preview ships, loads that style's prefabs from
 * Resources at the five anchor positions, switches off their in-game components, records the style
 * index in skinSeleccionada and then shows either the buy or the equip button. ComprarSkin and
 * EquiparSkin act on whatever index the last style button left, reading and writing money, bought
 * styles and the equipped style through SingletonJugador. Start must run first, since it wires the
 * buttons and rebuilds the preview of the equipped style.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
public class PosicionadorBarcos : MonoBehaviour
{
    /// <summary>
    /// Scene anchors: only their world positions are read, as spawn points for the matching preview
    /// ship; their rotation and scale are not used.
    /// </summary>
    public GameObject posicionAcorazado;
    public GameObject posicionCrucero;
    public GameObject posicionDestructor;
    public GameObject posicionCorbeta;
    public GameObject posicionFragata;

    /// <summary>
    /// The five ships currently on show; every style method destroys and replaces all five, so only
    /// one set is ever referenced here.
    /// </summary>
    GameObject acorazado = null;
    GameObject corbeta = null;
    GameObject crucero = null;
    GameObject destructor = null;
    GameObject fragata = null;

    /// <summary>
    /// Exactly one of the buy and equip buttons is active at a time, as chosen by
    /// VerificarBotonesSkins for the selected style.
    /// </summary>
    public Button botonComprarSkin;
    public Button botonEquiparSkin;
    /// <summary>
    /// Each style button's first child is treated as its price tag, which SacarCartelCosto hides
    /// once that style is bought; botonDefault's children are never touched.
    /// </summary>
    public Button botonDefault;
    public Button botonPirata;
    public Button botonCaricaturas;
    public Button botonFuturista;
    /// <summary>
    /// Style index shared by all methods: 0 Default, 1 Pirata, 2 Caricaturas, 3 Futuristas; the
    /// same numbers index SingletonJugador's bought-style array and its equipped style.
    /// </summary>
    int skinSeleccionada = 0;

    /// <summary>
    /// Price of the selected style; only the three non-default style methods set it (to 10), and
    /// PonerBarcosDefault leaves whatever value was last set.
    /// </summary>
    int costoSkin;
    /// <summary>
    /// Shows the player's money as "$" followed by the number, for example "$25"; it is refreshed
    /// in Start and after each purchase.
    /// </summary>
    public TextMeshProUGUI textoPlataJugador;

    private void Start()
    {
        textoPlataJugador.text = "$" + SingletonJugador.Instance.GetPlataDelJugador();
        // After this wiring, the style buttons rebuild the preview, while buy and equip act on the
        // style shown last.
        botonComprarSkin.onClick.AddListener(ComprarSkin);
        botonEquiparSkin.onClick.AddListener( EquiparSkin);
        botonDefault.onClick.AddListener( PonerBarcosDefault);
        botonPirata.onClick.AddListener( PonerBarcosPiratas);
        botonCaricaturas.onClick.AddListener(PonerBarcosCaricaturas);
        botonFuturista.onClick.AddListener(PonerBarcosFuturistas);

        // Rebuild the preview in the equipped style so the shop opens on the player's current
        // choice; an index outside 0 to 3 leaves no preview ships and skinSeleccionada at 0.
        int equipada = SingletonJugador.Instance.GetSkinEquipada();
        switch (equipada)
        {
            case 0:
                PonerBarcosDefault();
                break;
            case 1:
                PonerBarcosPiratas();
                break;
            case 2:
                PonerBarcosCaricaturas();
                break;
            case 3:
                PonerBarcosFuturistas();
                break;
            default:
                break;
        }
        // Hide the price tag of every style already bought; index 0 is skipped because
        // SacarCartelCosto handles no tag for the default style.
        for (int i = 1; i < 4; i++)
        {
            SacarCartelCosto(i);
        }
    }

    /// <summary>
    /// Shows the default style. Destroy removes the old ships only at the end of the frame, so for
    /// the rest of this frame the old and new copies overlap at the same anchors.
    /// </summary>
    public void PonerBarcosDefault()
    {
        Destroy(acorazado);
        Destroy(corbeta);
        Destroy(crucero);
        Destroy(destructor);
        Destroy(fragata);

        acorazado = null;

        // Load the prefab, place it on its anchor turned 180 degrees about the vertical axis and
        // halve its size; the as GameObject cast yields null if the loaded asset is not a
        // GameObject, and the lines after it need a real object.
        acorazado = Instantiate(Resources.Load("Skins/Default/Acorazado"), posicionAcorazado.transform.position, Quaternion.Euler(0, 180, 0)) as GameObject;
        acorazado.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        // Turn off these three components so the preview copy does not run its in-game behaviour;
        // each default prefab must carry all three, or GetComponent returns null and the line
        // throws.
        acorazado.GetComponent<AnimacionFlotar>().enabled = false;
        acorazado.GetComponent<ManejadorFuegosBarco>().enabled = false;
        acorazado.GetComponent<DispararEnJuego>().enabled = false;

        corbeta = null;
        corbeta = Instantiate(Resources.Load("Skins/Default/Corbeta"), posicionCorbeta.transform.position, Quaternion.Euler(0, 180, 0)) as GameObject;
        corbeta.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        corbeta.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        corbeta.GetComponent<AnimacionFlotar>().enabled = false;
        corbeta.GetComponent<ManejadorFuegosBarco>().enabled = false;
        corbeta.GetComponent<DispararEnJuego>().enabled = false;

        crucero = null;
        crucero = Instantiate(Resources.Load("Skins/Default/Crucero"), posicionCrucero.transform.position, Quaternion.Euler(0, 180, 0)) as GameObject;
        crucero.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        crucero.GetComponent<AnimacionFlotar>().enabled = false;
        crucero.GetComponent<ManejadorFuegosBarco>().enabled = false;
        crucero.GetComponent<DispararEnJuego>().enabled = false;

        destructor = null;
        destructor = Instantiate(Resources.Load("Skins/Default/Destructor"), posicionDestructor.transform.position, Quaternion.Euler(0, 180, 0)) as GameObject;
        destructor.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        destructor.GetComponent<AnimacionFlotar>().enabled = false;
        destructor.GetComponent<ManejadorFuegosBarco>().enabled = false;
        destructor.GetComponent<DispararEnJuego>().enabled = false;

        fragata = null;
        fragata = Instantiate(Resources.Load("Skins/Default/Fragata"), posicionFragata.transform.position, Quaternion.Euler(0, 180, 0)) as GameObject;
        fragata.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        fragata.GetComponent<AnimacionFlotar>().enabled = false;
        fragata.GetComponent<ManejadorFuegosBarco>().enabled = false;
        fragata.GetComponent<DispararEnJuego>().enabled = false;

        // Record the style before VerificarBotonesSkins reads it to choose between the buy and
        // equip buttons.
        skinSeleccionada = 0;
        VerificarBotonesSkins();
    }

    /// <summary>
    /// Same steps as PonerBarcosDefault with the Pirata prefabs, which must carry
    /// ManejadorFuegosPirata and DispararEnJuegoPiratas in place of ManejadorFuegosBarco and
    /// DispararEnJuego; it also sets index 1 and price 10.
    /// </summary>
    public void PonerBarcosPiratas()
    {
        Destroy(acorazado);
        Destroy(corbeta);
        Destroy(crucero);
        Destroy(destructor);
        Destroy(fragata);

        acorazado = null;

        acorazado = Instantiate(Resources.Load("Skins/Pirata/Acorazado"), posicionAcorazado.transform.position, Quaternion.Euler(0, 180, 0)) as GameObject;
        acorazado.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        acorazado.GetComponent<AnimacionFlotar>().enabled = false;
        acorazado.GetComponent<ManejadorFuegosPirata>().enabled = false;
        acorazado.GetComponent<DispararEnJuegoPiratas>().enabled = false;

        corbeta = null;
        corbeta = Instantiate(Resources.Load("Skins/Pirata/Corbeta"), posicionCorbeta.transform.position, Quaternion.Euler(0, 180, 0)) as GameObject;
        corbeta.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        corbeta.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        corbeta.GetComponent<AnimacionFlotar>().enabled = false;
        corbeta.GetComponent<ManejadorFuegosPirata>().enabled = false;
        corbeta.GetComponent<DispararEnJuegoPiratas>().enabled = false;

        crucero = null;
        crucero = Instantiate(Resources.Load("Skins/Pirata/Crucero"), posicionCrucero.transform.position, Quaternion.Euler(0, 180, 0)) as GameObject;
        crucero.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        crucero.GetComponent<AnimacionFlotar>().enabled = false;
        crucero.GetComponent<ManejadorFuegosPirata>().enabled = false;
        crucero.GetComponent<DispararEnJuegoPiratas>().enabled = false;

        destructor = null;
        destructor = Instantiate(Resources.Load("Skins/Pirata/Destructor"), posicionDestructor.transform.position, Quaternion.Euler(0, 180, 0)) as GameObject;
        destructor.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        destructor.GetComponent<AnimacionFlotar>().enabled = false;
        destructor.GetComponent<ManejadorFuegosPirata>().enabled = false;
        destructor.GetComponent<DispararEnJuegoPiratas>().enabled = false;

        fragata = null;
        fragata = Instantiate(Resources.Load("Skins/Pirata/Fragata"), posicionFragata.transform.position, Quaternion.Euler(0, 180, 0)) as GameObject;
        fragata.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        fragata.GetComponent<AnimacionFlotar>().enabled = false;
        fragata.GetComponent<ManejadorFuegosPirata>().enabled = false;
        fragata.GetComponent<DispararEnJuegoPiratas>().enabled = false;


        // Index 1 must match the Pirata case in EquiparSkin and the Pirata slot of the
        // bought-style array.
        skinSeleccionada = 1;
        costoSkin = 10;
        VerificarBotonesSkins();
    }
    /// <summary>
    /// Same steps as PonerBarcosDefault with the Caricaturas prefabs and the default component
    /// types; sets index 2 and price 10.
    /// </summary>
    public void PonerBarcosCaricaturas()
    {
        Destroy(acorazado);
        Destroy(corbeta);
        Destroy(crucero);
        Destroy(destructor);
        Destroy(fragata);

        acorazado = null;

        acorazado = Instantiate(Resources.Load("Skins/Caricaturas/Acorazado"), posicionAcorazado.transform.position, Quaternion.Euler(0, 180, 0)) as GameObject;
        acorazado.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        acorazado.GetComponent<AnimacionFlotar>().enabled = false;
        acorazado.GetComponent<ManejadorFuegosBarco>().enabled = false;
        acorazado.GetComponent<DispararEnJuego>().enabled = false;

        corbeta = null;
        corbeta = Instantiate(Resources.Load("Skins/Caricaturas/Corbeta"), posicionCorbeta.transform.position, Quaternion.Euler(0, 180, 0)) as GameObject;
        corbeta.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        corbeta.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        corbeta.GetComponent<AnimacionFlotar>().enabled = false;
        corbeta.GetComponent<ManejadorFuegosBarco>().enabled = false;
        corbeta.GetComponent<DispararEnJuego>().enabled = false;

        crucero = null;
        crucero = Instantiate(Resources.Load("Skins/Caricaturas/Crucero"), posicionCrucero.transform.position, Quaternion.Euler(0, 180, 0)) as GameObject;
        crucero.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        crucero.GetComponent<AnimacionFlotar>().enabled = false;
        crucero.GetComponent<ManejadorFuegosBarco>().enabled = false;
        crucero.GetComponent<DispararEnJuego>().enabled = false;

        destructor = null;
        destructor = Instantiate(Resources.Load("Skins/Caricaturas/Destructor"), posicionDestructor.transform.position, Quaternion.Euler(0, 180, 0)) as GameObject;
        destructor.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        destructor.GetComponent<AnimacionFlotar>().enabled = false;
        destructor.GetComponent<ManejadorFuegosBarco>().enabled = false;
        destructor.GetComponent<DispararEnJuego>().enabled = false;

        fragata = null;
        fragata = Instantiate(Resources.Load("Skins/Caricaturas/Fragata"), posicionFragata.transform.position, Quaternion.Euler(0, 180, 0)) as GameObject;
        fragata.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        fragata.GetComponent<AnimacionFlotar>().enabled = false;
        fragata.GetComponent<ManejadorFuegosBarco>().enabled = false;
        fragata.GetComponent<DispararEnJuego>().enabled = false;


        skinSeleccionada = 2;
        costoSkin = 10;
        VerificarBotonesSkins();
    }
    /// <summary>
    /// Same steps as PonerBarcosDefault with the Futuristas prefabs and the default component
    /// types; sets index 3 and price 10.
    /// </summary>
    public void PonerBarcosFuturistas()
    {
        Destroy(acorazado);
        Destroy(corbeta);
        Destroy(crucero);
        Destroy(destructor);
        Destroy(fragata);

        acorazado = null;

        acorazado = Instantiate(Resources.Load("Skins/Futuristas/Acorazado"), posicionAcorazado.transform.position, Quaternion.Euler(0, 180, 0)) as GameObject;
        acorazado.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        acorazado.GetComponent<AnimacionFlotar>().enabled = false;
        acorazado.GetComponent<ManejadorFuegosBarco>().enabled = false;
        acorazado.GetComponent<DispararEnJuego>().enabled = false;

        corbeta = null;
        corbeta = Instantiate(Resources.Load("Skins/Futuristas/Corbeta"), posicionCorbeta.transform.position, Quaternion.Euler(0, 180, 0)) as GameObject;
        corbeta.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        corbeta.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        corbeta.GetComponent<AnimacionFlotar>().enabled = false;
        corbeta.GetComponent<ManejadorFuegosBarco>().enabled = false;
        corbeta.GetComponent<DispararEnJuego>().enabled = false;

        crucero = null;
        crucero = Instantiate(Resources.Load("Skins/Futuristas/Crucero"), posicionCrucero.transform.position, Quaternion.Euler(0, 180, 0)) as GameObject;
        crucero.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        crucero.GetComponent<AnimacionFlotar>().enabled = false;
        crucero.GetComponent<ManejadorFuegosBarco>().enabled = false;
        crucero.GetComponent<DispararEnJuego>().enabled = false;

        destructor = null;
        destructor = Instantiate(Resources.Load("Skins/Futuristas/Destructor"), posicionDestructor.transform.position, Quaternion.Euler(0, 180, 0)) as GameObject;
        destructor.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        destructor.GetComponent<AnimacionFlotar>().enabled = false;
        destructor.GetComponent<ManejadorFuegosBarco>().enabled = false;
        destructor.GetComponent<DispararEnJuego>().enabled = false;

        fragata = null;
        fragata = Instantiate(Resources.Load("Skins/Futuristas/Fragata"), posicionFragata.transform.position, Quaternion.Euler(0, 180, 0)) as GameObject;
        fragata.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        fragata.GetComponent<AnimacionFlotar>().enabled = false;
        fragata.GetComponent<ManejadorFuegosBarco>().enabled = false;
        fragata.GetComponent<DispararEnJuego>().enabled = false;


        skinSeleccionada = 3;
        costoSkin = 10;
        VerificarBotonesSkins();
    }
    /// <summary>
    /// Buys the selected style when the player has at least costoSkin money: with 25 against a
    /// price of 10, the balance drops to 15 and the text shows "$15". With less money nothing
    /// happens and nothing is shown.
    /// </summary>
    public void ComprarSkin()
    {
        if (SingletonJugador.Instance.GetPlataDelJugador() >= costoSkin)
        {
            // Mark the style bought and take the money before EquiparSkin, because EquiparSkin
            // saves the game, and the save then holds the purchase, the lower balance and the
            // newly equipped style together.
            SingletonJugador.Instance.ComprarSkin(skinSeleccionada);
            SingletonJugador.Instance.RestarPlata(costoSkin);
            textoPlataJugador.text = "$" + SingletonJugador.Instance.GetPlataDelJugador();
            EquiparSkin();
            // Then hide the style's price tag and swap the buy button for the equip button; both
            // read the bought flag set above.
            SacarCartelCosto(skinSeleccionada);
            VerificarBotonesSkins();
        }
    }
    /// <summary>
    /// Stores the selected style's five ship prefab paths and its red and green indicator paths in
    /// SingletonJugador, then marks the style equipped and saves. Paths are passed in the order
    /// acorazado, corbeta, crucero, destructor, fragata. Ownership is not checked here; the equip
    /// button is only visible for bought styles, as set by VerificarBotonesSkins.
    /// </summary>
    public void EquiparSkin()
    {
        switch (skinSeleccionada)
        {
            case 0:
                SingletonJugador.Instance.SetBarcosDelJugador("Skins/Default/Acorazado", "Skins/Default/Corbeta", "Skins/Default/Crucero", "Skins/Default/Destructor", "Skins/Default/Fragata");
                SingletonJugador.Instance.SetIndicadoresRojosDelJugador("Indicadores/Default/Rojos/Acorazado indicador rojo", "Indicadores/Default/Rojos/Corbeta indicador rojo", "Indicadores/Default/Rojos/Crucero indicador rojo", "Indicadores/Default/Rojos/Destructor indicador rojo", "Indicadores/Default/Rojos/Fragata indicador rojo");
                SingletonJugador.Instance.SetIndicadoresVerdesDelJugador("Indicadores/Default/Verdes/Acorazado indicador verde", "Indicadores/Default/Verdes/Corbeta indicador verde", "Indicadores/Default/Verdes/Crucero indicador verde", "Indicadores/Default/Verdes/Destructor indicador verde", "Indicadores/Default/Verdes/Fragata indicador verde");
                SingletonJugador.Instance.SetSkinEquipada(0);
                break;
            case 1:
                SingletonJugador.Instance.SetBarcosDelJugador("Skins/Pirata/Acorazado", "Skins/Pirata/Corbeta", "Skins/Pirata/Crucero", "Skins/Pirata/Destructor", "Skins/Pirata/Fragata");
                SingletonJugador.Instance.SetIndicadoresRojosDelJugador("Indicadores/Pirata/Rojos/Acorazado indicador rojo", "Indicadores/Pirata/Rojos/Corbeta indicador rojo", "Indicadores/Pirata/Rojos/Crucero indicador rojo", "Indicadores/Pirata/Rojos/Destructor indicador rojo", "Indicadores/Pirata/Rojos/Fragata indicador rojo");
                SingletonJugador.Instance.SetIndicadoresVerdesDelJugador("Indicadores/Pirata/Verdes/Acorazado indicador verde", "Indicadores/Pirata/Verdes/Corbeta indicador verde", "Indicadores/Pirata/Verdes/Crucero indicador verde", "Indicadores/Pirata/Verdes/Destructor indicador verde", "Indicadores/Pirata/Verdes/Fragata indicador verde");
                SingletonJugador.Instance.SetSkinEquipada(1);
                break;
            // Caricaturas and Futuristas reuse the default indicator paths; only Pirata has
            // indicators of its own.
            case 2:
                SingletonJugador.Instance.SetBarcosDelJugador("Skins/Caricaturas/Acorazado", "Skins/Caricaturas/Corbeta", "Skins/Caricaturas/Crucero", "Skins/Caricaturas/Destructor", "Skins/Caricaturas/Fragata");
                SingletonJugador.Instance.SetIndicadoresRojosDelJugador("Indicadores/Default/Rojos/Acorazado indicador rojo", "Indicadores/Default/Rojos/Corbeta indicador rojo", "Indicadores/Default/Rojos/Crucero indicador rojo", "Indicadores/Default/Rojos/Destructor indicador rojo", "Indicadores/Default/Rojos/Fragata indicador rojo");
                SingletonJugador.Instance.SetIndicadoresVerdesDelJugador("Indicadores/Default/Verdes/Acorazado indicador verde", "Indicadores/Default/Verdes/Corbeta indicador verde", "Indicadores/Default/Verdes/Crucero indicador verde", "Indicadores/Default/Verdes/Destructor indicador verde", "Indicadores/Default/Verdes/Fragata indicador verde");
                SingletonJugador.Instance.SetSkinEquipada(2);
                break;
            case 3:
                SingletonJugador.Instance.SetBarcosDelJugador("Skins/Futuristas/Acorazado", "Skins/Futuristas/Corbeta", "Skins/Futuristas/Crucero", "Skins/Futuristas/Destructor", "Skins/Futuristas/Fragata");
                SingletonJugador.Instance.SetIndicadoresRojosDelJugador("Indicadores/Default/Rojos/Acorazado indicador rojo", "Indicadores/Default/Rojos/Corbeta indicador rojo", "Indicadores/Default/Rojos/Crucero indicador rojo", "Indicadores/Default/Rojos/Destructor indicador rojo", "Indicadores/Default/Rojos/Fragata indicador rojo");
                SingletonJugador.Instance.SetIndicadoresVerdesDelJugador("Indicadores/Default/Verdes/Acorazado indicador verde", "Indicadores/Default/Verdes/Corbeta indicador verde", "Indicadores/Default/Verdes/Crucero indicador verde", "Indicadores/Default/Verdes/Destructor indicador verde", "Indicadores/Default/Verdes/Fragata indicador verde");
                SingletonJugador.Instance.SetSkinEquipada(3);
                break;
            // An unknown index changes nothing in SingletonJugador.
            default:
                break;
        }
        // Runs for every index, so even the unknown case still saves the current state.
        SingletonJugador.Instance.GuardarPartida();
    }
    /// <summary>
    /// Shows the equip button if the selected style is bought and the buy button if not;
    /// skinSeleccionada must be a valid index into the bought-style collection, or the lookup
    /// throws.
    /// </summary>
    void VerificarBotonesSkins()
    {
        ///Skin comprada / seleccionada
        if(SingletonJugador.Instance.GetSkinsCompradas()[skinSeleccionada])
        {
            botonEquiparSkin.gameObject.SetActive(true);
            botonComprarSkin.gameObject.SetActive(false);
        }
        else
        {
            botonEquiparSkin.gameObject.SetActive(false);
            botonComprarSkin.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Hides the price tag, the button's first child, of a bought style. It only ever hides, so no
    /// tag is shown again from here, and unbought styles and index 0 are left alone.
    /// </summary>
    private void SacarCartelCosto(int skin)
    {
        if(SingletonJugador.Instance.GetSkinsCompradas()[skin])
        {
            switch(skin)
            {
                case 1: botonPirata.transform.GetChild(0).gameObject.SetActive(false);break;
                case 2: botonCaricaturas.transform.GetChild(0).gameObject.SetActive(false);break;
                case 3: botonFuturista.transform.GetChild(0).gameObject.SetActive(false);break;
                default:break;
            }
        }
    }
}
