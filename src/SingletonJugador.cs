/*
 * Keeps the player's state across scenes in one persistent object: matches won, bosses beaten,
 * money, bought and equipped skins, ship and indicator prefabs with the Resources paths they came
 * from, volumes, screen mode and language. Awake keeps the first instance, makes it survive scene
 * loads, takes two audio sources from its children, applies a screen mode, then loads the save
 * through SistemaGuardar. Other scripts reach the state through Instance. This class writes the
 * save only in GuardarPartida, which NuevaPartida calls. Each prefab array is filled from the same
 * slot of its path array.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SingletonJugador : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance's Awake and null before that.
    /// </summary>
    public static SingletonJugador Instance; //esto sirve para que el script pueda verse desde otros scripts, por ejemplo el de jugador o el de combate
    /// <summary>
    /// Slots 0 to 4 follow the parameter order of the setters: acorazado, corbeta, crucero,
    /// destructor, fragata. The paths are what gets saved, and the prefabs are reloaded from them.
    /// </summary>
    private GameObject[] barcosDelJugador=new GameObject[5];
    private string[] rutasBarcosDelJugador=new string[5];
    private GameObject[] barcosIndicadoresRojos=new GameObject[5];
    private string[] rutasIndicadoresRojos=new string[5];
    private GameObject[] barcosIndicadoresVerdes=new GameObject[5];
    private string[] rutasIndicadoresVerdes=new string[5];
    private int partidasGanadasJugador;
    private int jefesVencidos;//cuantos jefes finales llego derrotando el jugador
    private int plata;
    /// <summary>
    /// Four skin slots. NuevaPartida marks only slot 0 as bought, and skinEquipada is an index into
    /// them.
    /// </summary>
    private bool[] skinsCompradas=new bool[4];
    private int skinEquipada;

    /// <summary>
    /// Both volumes stay at 1 until a save is loaded or a setter runs.
    /// </summary>
    private float volumenMusica=1;
    private float volumenSonido=1;
    /// <summary>
    /// Taken in Awake from children 1 and 0. Sonido and Musica play through them.
    /// </summary>
    private AudioSource fuenteSonido;
    private AudioSource fuenteMusica;
    private int modoPantalla;//0-PantallaCompleta   1-Ventana  2-VentanaSinBordes
    /// <summary>
    /// Stored and returned as it is; nothing in this class reads the value.
    /// </summary>
    private int idioma;


    void Awake()
    {
        //esta condicion mira si existen mas de dos singletons, si existe mas de uno, se auto elimina
        if (Instance != null && Instance != this)
        {
            // The whole duplicate GameObject goes, with its audio children, so the volume setters
            // never find them.
            Destroy(gameObject);
            // Returning here skips the setup below, so the duplicate never replaces the surviving
            // instance's audio sources or reloads the save.
            return;
        }

        //los ultimos if-else se hacen para que un destructor no se destruya cuando cambiamos de escena, asi podemos hacer cositas con el estilo guardar cosas
        Instance = this;
        DontDestroyOnLoad(this.gameObject);

        // Child order matters: child 0 is used for music and child 1 for sounds.
        fuenteMusica=transform.GetChild(0).GetComponent<AudioSource>();
        fuenteSonido=transform.GetChild(1).GetComponent<AudioSource>();

        // modoPantalla still holds its initial 0 here, so the full-screen branch runs.
        // CargarPartida below applies the saved mode if a save exists.
        if(modoPantalla==0)
        {
            // Windows gets exclusive full screen and macOS a maximized window. Any other platform
            // keeps its current mode.
            if(Application.platform.Equals(RuntimePlatform.WindowsPlayer))
            {
                Screen.fullScreenMode=FullScreenMode.ExclusiveFullScreen;
            }
            else if(Application.platform.Equals(RuntimePlatform.OSXPlayer))
            {
                Screen.fullScreenMode=FullScreenMode.MaximizedWindow;
            }
        }
        else if(modoPantalla==1)
        {
            Screen.fullScreenMode=FullScreenMode.Windowed;
        }
        else
        {
            Screen.fullScreenMode=FullScreenMode.FullScreenWindow;
        }

        // Loading last lets the saved values override the defaults and the screen mode set above.
        CargarPartida();
    }

    public void SetIdioma(int idiomaNuevo)
    {
        idioma=idiomaNuevo;
    }

    public int GetIdioma()
    {
        return idioma;
    }

    public void SetModoPantalla(int modo)
    {
        modoPantalla=modo;
    }

    public int GetModoPantalla()
    {
        return modoPantalla;
    }

    public void Sonido(AudioClip sonido)
    {
        // PlayOneShot scales the clip by volumenSonido, so overlapping clips can share the one
        // source.
        fuenteSonido.PlayOneShot(sonido,volumenSonido);
    }

    public void Musica(AudioClip musica)
    {
        fuenteMusica.PlayOneShot(musica,volumenMusica);
    }

    public float GetVolumenMusica()
    {
        return volumenMusica;
    }

    public void SetVolumenMusica(float volumen)
    {
        // Only sources that exist and are active now are changed, and looping sources count as
        // music here. A source created later picks up the value only through the volume scale that
        // Musica passes to PlayOneShot.
        var audioSources=FindObjectsOfType<AudioSource>();
        foreach (var audioSource in audioSources)
        {
            if(audioSource.loop)//estop lo hago para cambiar el volumen de la musica, no del todo
            {
                audioSource.volume = volumen;
            }
        }
        volumenMusica=volumen;
    }

    public float GetVolumenSonido()
    {
        return volumenSonido;
    }

    public void SetVolumenSonido(float volumen)
    {
        // inverso is 1 minus the slider value clamped to 0..1, so 1-inverso is the value clamped.
        // For example 0.7 gives 0.3 and then 0.7, 1.5 gives 0 and then 1, and -0.2 gives 1 and
        // then 0. volumenSonido keeps the unclamped value.
        float inverso = Mathf.Clamp01(1f - volumen);
        var audioSources=FindObjectsOfType<AudioSource>();
        foreach (var audioSource in audioSources)
        {
            // Non-looping sources are the ones treated as sound effects.
            if(!audioSource.loop)//esto lo hago para cambiar el volumen de los sonidos, no del todo
            {
                audioSource.volume = 1-inverso;
            }
        }
        volumenSonido=volumen;
    }

    public void SumarPartidaGanada()
    {
        partidasGanadasJugador++;
    }

    public int GetPartidasGanadasJugador()
    {
        return partidasGanadasJugador;
    }

    public void SumarJefeVencido()
    {
        jefesVencidos++;
    }

    public int GetJefesVencidos()
    {
        return jefesVencidos;
    }

    /// <summary>
    /// Resources.Load returns null for a path that matches no asset, and the path is stored anyway.
    /// </summary>
    public void SetBarcosDelJugador(string acorazado,string corbeta,string crucero,string destructor,string fragata)
    {
        barcosDelJugador[0]=Resources.Load<GameObject>(acorazado);//cargo los .prefab desde la carpeta resources
        barcosDelJugador[1]=Resources.Load<GameObject>(corbeta);
        barcosDelJugador[2]=Resources.Load<GameObject>(crucero);
        barcosDelJugador[3]=Resources.Load<GameObject>(destructor);
        barcosDelJugador[4]=Resources.Load<GameObject>(fragata);

        //las rutas las guardo para poder guardar en el json como las cargue, si las guardara remplazadas por algo como "/" se bugea por "\\" en el selecciondebarcos entre otros
        rutasBarcosDelJugador[0]=acorazado;
        rutasBarcosDelJugador[1]=corbeta;
        rutasBarcosDelJugador[2]=crucero;
        rutasBarcosDelJugador[3]=destructor;
        rutasBarcosDelJugador[4]=fragata;
    }

    /// <summary>
    /// Same pattern as SetBarcosDelJugador, for the green indicator set.
    /// </summary>
    public void SetIndicadoresVerdesDelJugador(string acorazado,string corbeta,string crucero,string destructor,string fragata)
    {
        barcosIndicadoresVerdes[0]=Resources.Load<GameObject>(acorazado);//cargo los .prefab desde la carpeta resources
        barcosIndicadoresVerdes[1]=Resources.Load<GameObject>(corbeta);
        barcosIndicadoresVerdes[2]=Resources.Load<GameObject>(crucero);
        barcosIndicadoresVerdes[3]=Resources.Load<GameObject>(destructor);
        barcosIndicadoresVerdes[4]=Resources.Load<GameObject>(fragata);

        //las rutas las guardo para poder guardar en el json como las cargue, si las guardara remplazadas por algo como "/" se bugea por "\\" en el selecciondebarcos entre otros
        rutasIndicadoresVerdes[0]=acorazado;
        rutasIndicadoresVerdes[1]=corbeta;
        rutasIndicadoresVerdes[2]=crucero;
        rutasIndicadoresVerdes[3]=destructor;
        rutasIndicadoresVerdes[4]=fragata;
    }

    /// <summary>
    /// Same pattern again, for the red indicator set.
    /// </summary>
    public void SetIndicadoresRojosDelJugador(string acorazado,string corbeta,string crucero,string destructor,string fragata)
    {
        barcosIndicadoresRojos[0]=Resources.Load<GameObject>(acorazado);//cargo los .prefab desde la carpeta resources
        barcosIndicadoresRojos[1]=Resources.Load<GameObject>(corbeta);
        barcosIndicadoresRojos[2]=Resources.Load<GameObject>(crucero);
        barcosIndicadoresRojos[3]=Resources.Load<GameObject>(destructor);
        barcosIndicadoresRojos[4]=Resources.Load<GameObject>(fragata);

        //las rutas las guardo para poder guardar en el json como las cargue, si las guardara remplazadas por algo como "/" se bugea por "\\" en el selecciondebarcos entre otros
        rutasIndicadoresRojos[0]=acorazado;
        rutasIndicadoresRojos[1]=corbeta;
        rutasIndicadoresRojos[2]=crucero;
        rutasIndicadoresRojos[3]=destructor;
        rutasIndicadoresRojos[4]=fragata;
    }

    public GameObject[] GetBarcosDelJugador()
    {
        // Returns the internal array itself, so a caller that writes into it changes the
        // singleton's state. The other array getters below work the same way.
        return barcosDelJugador;
    }

    public string[] GetRutasBarcosDelJugador()
    {
        return rutasBarcosDelJugador;
    }

    public GameObject[] GetIndicadoresVerdes()
    {
        return barcosIndicadoresVerdes;
    }

    public string[] GetRutasIndicadoresVerdes()
    {
        return rutasIndicadoresVerdes;
    }

    public GameObject[] GetIndicadoresRojos()
    {
        return barcosIndicadoresRojos;
    }

    public string[] GetRutasIndicadoresRojos()
    {
        return rutasIndicadoresRojos;
    }

    public int GetPlataDelJugador()
    {
        return plata;
    }

    public void SumarPlata(int plataGanada)
    {
        plata+=plataGanada;
    }

    public void RestarPlata(int plataPerdida)
    {
        // No lower bound is applied, so taking more than the current amount leaves plata negative.
        plata-=plataPerdida;
    }

    public bool[] GetSkinsCompradas()
    {
        return skinsCompradas;
    }

    public void ComprarSkin(int indiceSkin)
    {
        // The index must fall inside skinsCompradas: 0 to 3 after NuevaPartida, or whatever length
        // the loaded save supplied. An index outside that throws IndexOutOfRangeException.
        skinsCompradas[indiceSkin]=true;
    }

    public int GetSkinEquipada()
    {
        return skinEquipada;
    }

    public void SetSkinEquipada(int skin)
    {
        // Stores any int without checking it against skinsCompradas.
        skinEquipada=skin;
    }

    //-----------------------------------------------------------------------------------------------------------------------------------

    public void GuardarPartida()
    {
        // Passes the whole instance to SistemaGuardar, which decides what is read from it.
        SistemaGuardar.GuardarDatos(this);
    }

    public void CargarPartida()
    {
        DatosJugador data=SistemaGuardar.CargarDatos();

        // A null result leaves every field as it is, including the screen mode Awake already
        // applied.
        if(data!=null)
        {
            partidasGanadasJugador=data.partidasGanadasJugador;
            jefesVencidos=data.jefesVencidos;
            // The path and skin arrays are replaced by the saved arrays themselves. The prefab
            // arrays stay the five-slot arrays created here and are refilled from paths 0 to 4.
            rutasBarcosDelJugador=data.rutasBarcosDelJugador;
            rutasIndicadoresRojos=data.rutasIndicadoresRojos;
            rutasIndicadoresVerdes=data.rutasIndicadoresVerdes;
            skinsCompradas=data.skinsCompradas;
            skinEquipada=data.skinEquipada;
            plata=data.plata;
            // The loaded volumes are only stored here. Existing sources change only when the
            // volume setters run.
            volumenMusica=data.volumenMusica;
            volumenSonido=data.volumenSonido;
            modoPantalla=data.modoPantalla;
            idioma=data.idioma;

            barcosDelJugador[0]=Resources.Load<GameObject>(rutasBarcosDelJugador[0]);
            barcosDelJugador[1]=Resources.Load<GameObject>(rutasBarcosDelJugador[1]);
            barcosDelJugador[2]=Resources.Load<GameObject>(rutasBarcosDelJugador[2]);
            barcosDelJugador[3]=Resources.Load<GameObject>(rutasBarcosDelJugador[3]);
            barcosDelJugador[4]=Resources.Load<GameObject>(rutasBarcosDelJugador[4]);

            //verdes
            barcosIndicadoresVerdes[0]=Resources.Load<GameObject>(rutasIndicadoresVerdes[0]);
            barcosIndicadoresVerdes[1]=Resources.Load<GameObject>(rutasIndicadoresVerdes[1]);
            barcosIndicadoresVerdes[2]=Resources.Load<GameObject>(rutasIndicadoresVerdes[2]);
            barcosIndicadoresVerdes[3]=Resources.Load<GameObject>(rutasIndicadoresVerdes[3]);
            barcosIndicadoresVerdes[4]=Resources.Load<GameObject>(rutasIndicadoresVerdes[4]);

            //rojos
            barcosIndicadoresRojos[0]=Resources.Load<GameObject>(rutasIndicadoresRojos[0]);
            barcosIndicadoresRojos[1]=Resources.Load<GameObject>(rutasIndicadoresRojos[1]);
            barcosIndicadoresRojos[2]=Resources.Load<GameObject>(rutasIndicadoresRojos[2]);
            barcosIndicadoresRojos[3]=Resources.Load<GameObject>(rutasIndicadoresRojos[3]);
            barcosIndicadoresRojos[4]=Resources.Load<GameObject>(rutasIndicadoresRojos[4]);
            // Reapplies the saved screen mode with the same platform rules as Awake. Each return
            // only ends the method, since nothing follows this block.
            if(modoPantalla==0)
            {
                if(Application.platform.Equals(RuntimePlatform.WindowsPlayer))
                {
                    Screen.fullScreenMode=FullScreenMode.ExclusiveFullScreen;
                    return;
                }
                else if(Application.platform.Equals(RuntimePlatform.OSXPlayer))
                {
                    Screen.fullScreenMode=FullScreenMode.MaximizedWindow;
                    return;
                }
            }
            else if(modoPantalla==1)
            {
                Screen.fullScreenMode=FullScreenMode.Windowed;
                return;
            }
            else
            {
                Screen.fullScreenMode=FullScreenMode.FullScreenWindow;
                return;
            }
        }
    }

    /// <summary>
    /// Resets progress, money and skins to their starting state, points all three prefab sets at
    /// the Default folders, and saves at once. Volumes, screen mode and language are not reset.
    /// </summary>
    public void NuevaPartida()
    {
        partidasGanadasJugador=0;
        jefesVencidos=0;

        barcosDelJugador[0]=Resources.Load<GameObject>("Skins/Default/Acorazado");
        barcosDelJugador[1]=Resources.Load<GameObject>("Skins/Default/Corbeta");
        barcosDelJugador[2]=Resources.Load<GameObject>("Skins/Default/Crucero");
        barcosDelJugador[3]=Resources.Load<GameObject>("Skins/Default/Destructor");
        barcosDelJugador[4]=Resources.Load<GameObject>("Skins/Default/Fragata");

        rutasBarcosDelJugador[0]="Skins/Default/Acorazado";
        rutasBarcosDelJugador[1]="Skins/Default/Corbeta";
        rutasBarcosDelJugador[2]="Skins/Default/Crucero";
        rutasBarcosDelJugador[3]="Skins/Default/Destructor";
        rutasBarcosDelJugador[4]="Skins/Default/Fragata";


        barcosIndicadoresRojos[0]=Resources.Load<GameObject>("Indicadores/Default/Rojos/Acorazado indicador rojo");
        barcosIndicadoresRojos[1]=Resources.Load<GameObject>("Indicadores/Default/Rojos/Corbeta indicador rojo");
        barcosIndicadoresRojos[2]=Resources.Load<GameObject>("Indicadores/Default/Rojos/Crucero indicador rojo");
        barcosIndicadoresRojos[3]=Resources.Load<GameObject>("Indicadores/Default/Rojos/Destructor indicador rojo");
        barcosIndicadoresRojos[4]=Resources.Load<GameObject>("Indicadores/Default/Rojos/Fragata indicador rojo");

        rutasIndicadoresRojos[0]="Indicadores/Default/Rojos/Acorazado indicador rojo";
        rutasIndicadoresRojos[1]="Indicadores/Default/Rojos/Corbeta indicador rojo";
        rutasIndicadoresRojos[2]="Indicadores/Default/Rojos/Crucero indicador rojo";
        rutasIndicadoresRojos[3]="Indicadores/Default/Rojos/Destructor indicador rojo";
        rutasIndicadoresRojos[4]="Indicadores/Default/Rojos/Fragata indicador rojo";

        barcosIndicadoresVerdes[0]=Resources.Load<GameObject>("Indicadores/Default/Verdes/Acorazado indicador verde");
        barcosIndicadoresVerdes[1]=Resources.Load<GameObject>("Indicadores/Default/Verdes/Corbeta indicador verde");
        barcosIndicadoresVerdes[2]=Resources.Load<GameObject>("Indicadores/Default/Verdes/Crucero indicador verde");
        barcosIndicadoresVerdes[3]=Resources.Load<GameObject>("Indicadores/Default/Verdes/Destructor indicador verde");
        barcosIndicadoresVerdes[4]=Resources.Load<GameObject>("Indicadores/Default/Verdes/Fragata indicador verde");

        rutasIndicadoresVerdes[0]="Indicadores/Default/Verdes/Acorazado indicador verde";
        rutasIndicadoresVerdes[1]="Indicadores/Default/Verdes/Corbeta indicador verde";
        rutasIndicadoresVerdes[2]="Indicadores/Default/Verdes/Crucero indicador verde";
        rutasIndicadoresVerdes[3]="Indicadores/Default/Verdes/Destructor indicador verde";
        rutasIndicadoresVerdes[4]="Indicadores/Default/Verdes/Fragata indicador verde";

        plata=0;

        // Skin 0 is owned from the start and equipped. The array keeps its current length, so a
        // loaded save shorter than four slots would throw here.
        skinsCompradas[0]=true;
        skinsCompradas[1]=false;
        skinsCompradas[2]=false;
        skinsCompradas[3]=false;
        skinEquipada=0;

        // Saving at once means the reset replaces the previous save straight away.
        GuardarPartida();
    }
}
