/*
 * Drives shots aimed at cells and forwards their completion to the GameManager on "Controlador
 * principal". LanzarBalas hands the shot to the player's ship when one is given, otherwise flies
 * its own shell. The invisible variant uses another prefab and submarine ping sounds. Shell
 * coroutines, ship volleys and bombs end by calling BalaDestruida or BombardeoTerminado here, and
 * these pass straight to the GameManager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LanzadorBalas : MonoBehaviour
{
    // Script que maneja en su mayoria los disparos enemigos hacia el jugador;
    public GameObject balas;
    public GameObject avion;
    public GameObject balasInvisibles;
    [SerializeField]
    private float velocidad;
    /// <summary>
    /// Holds the most recently spawned shell; both coroutines move it every frame until they
    /// destroy it.
    /// </summary>
    private GameObject balasInstanciadas;
    private GameManager gameManager;
    private AudioSource audioSource;
    public AudioClip audioClip1;
    public AudioClip audioClip2;
    public AudioClip pingSubmarino1;
    public AudioClip pingSubmarino2;


    void Start()
    {
        gameManager = GameObject.Find("Controlador principal").GetComponent<GameManager>();
        audioSource = GameObject.Find("Sonido").GetComponent<AudioSource>();
    }

    public void LanzarBalas(GameObject objetivo, GameObject barcoJugador)
    {
        // With a ship, completion comes later from the ship's volley coroutine rather than from
        // this class.
        if (barcoJugador != null)
        {
            // Si hay un barco ocupando el lugar, hace que el barco dispare
            barcoJugador.GetComponent<IDisparar>().Disparar(objetivo);
        }
        else
        {
            // Sino, dispara balas hacia la celda
            StartCoroutine(lanzarBalas(objetivo));
        }
    }

    private IEnumerator lanzarBalas(GameObject objetivo)
    {
        // dispara bala hacia el objetivo
        balasInstanciadas = Instantiate(balas, transform.position, Quaternion.identity);
        balasInstanciadas.transform.LookAt(objetivo.transform);
        // Integer Random.Range excludes 3, so this returns 1 or 2 and each sound has an even
        // chance.
        if (Random.Range(1,3) == 1)
        {
            audioSource.PlayOneShot(audioClip1);
        }

        else
        {
            audioSource.PlayOneShot(audioClip2);

        }
        // The shell moves at velocidad units per second toward the target. The loop ends only when
        // its height reaches -5 or lower, so the target must lie at or below that height.
        while (balasInstanciadas.transform.position.y > -5)
        {
            balasInstanciadas.transform.position = Vector3.MoveTowards(balasInstanciadas.transform.position, objetivo.transform.position, velocidad * Time.deltaTime);
            yield return null;
        }
        Destroy(balasInstanciadas);
        BalaDestruida();
    }

    public void BalaDestruida()
    {
        gameManager.BalaDestruida();
    }

    public void BombardeoTerminado()
    {
        gameManager.BombardeoTerminado();
    }
    /// <summary>
    /// The plane always spawns at the same fixed point, and VueloAvion receives the target.
    /// </summary>
    public void BombardearConAviones(GameObject objetivo)
    {
        //instancia un avion que vuela hacia el objetivo
        Instantiate(avion, new Vector3(1858, 372, 543.6f), Quaternion.identity).GetComponent<VueloAvion>().SetObjetivo(objetivo);
    }

    /// <summary>
    /// Same flight and completion as LanzarBalas, but it never delegates to a ship.
    /// </summary>
    public void LanzarBalasInvisibles(GameObject objetivo)
    {
        StartCoroutine(lanzarBalasInvisibles(objetivo));
    }

    private IEnumerator lanzarBalasInvisibles(GameObject objetivo)
    {
        //dispara las balas invisibles
        balasInstanciadas = Instantiate(balasInvisibles, transform.position, Quaternion.identity);
        balasInstanciadas.transform.LookAt(objetivo.transform);
        if (Random.Range(1, 3) == 1)
        {
            audioSource.PlayOneShot(pingSubmarino1);
        }

        else
        {
            audioSource.PlayOneShot(pingSubmarino2);

        }
        while (balasInstanciadas.transform.position.y > -5)
        {
            balasInstanciadas.transform.position = Vector3.MoveTowards(balasInstanciadas.transform.position, objetivo.transform.position, velocidad * Time.deltaTime);
            yield return null;
        }
        Destroy(balasInstanciadas);
        BalaDestruida();
    }
}
