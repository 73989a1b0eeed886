/*
 * Fires a player ship's volley at a target and reports back when it has landed. Disparar starts a
 * coroutine that waits half a second, turns the turrets toward the target and spawns one shell per
 * muzzle flash as children of this ship. Each shell calls BalaDestruida on its parent when it
 * arrives. Once arrivals match shots, the counters reset, the flashes go out and LanzadorBalas is
 * told through BalaDestruida.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DispararEnJuego : MonoBehaviour, IDisparar
{
    public GameObject balas;
    public GameObject torreta1;
    public GameObject torreta2;
    public GameObject torreta3;
    public GameObject torreta4;
    public GameObject fuego1;
    public GameObject fuego2;
    public GameObject fuego3;
    public GameObject fuego4;
    /// <summary>
    /// Set only through SetVertical. While false, turrets 3 and 4 are not aimed and flashes 3 and 4
    /// never fire, so a volley has at most two shells.
    /// </summary>
    private bool barcoVertical;
    /// <summary>
    /// The coroutine increments balasDisparadas and BalaDestruida increments balasDestruidas. The
    /// volley ends when the two are equal.
    /// </summary>
    private int balasDestruidas = 0;
    private int balasDisparadas = 0;
    public AudioClip sonidoDisparo;
    private AudioSource audioSource;

    //Script que maneja los disparos de los barcos del jugador

    // Start is called before the first frame update
    void Start()
    {
        audioSource = GameObject.Find("Sonido").GetComponent<AudioSource>();
    }

    public void Disparar(GameObject objetivo)
    {
        StartCoroutine(disparar(objetivo));
    }

    IEnumerator disparar(GameObject objetivo)
    {
        // Hace una pequeña pausa y hace que las torretas miren al objetivo
        yield return new WaitForSeconds(0.5f);
        torreta1.transform.LookAt(objetivo.transform);
        if (torreta2 != null)
        {
            torreta2.transform.LookAt(objetivo.transform);
        }

        if (barcoVertical)
        {
            if (torreta3 != null)
            {
                torreta3.transform.LookAt(objetivo.transform);
            }

            if (torreta4 != null)
            {
                torreta4.transform.LookAt(objetivo.transform);
            }
        }

        // dispara las balas desde cada fuego
        fuego1.SetActive(true);
        // Shells are parented to this ship so BalasDisparadasBarco can reach this IDisparar
        // through transform.parent. The sound plays here only, once per volley.
        Instantiate(balas, fuego1.transform.position, Quaternion.identity, gameObject.transform).GetComponent<BalasDisparadasBarco>().SetObjetivo(objetivo);
        balasDisparadas++;
        audioSource.PlayOneShot(sonidoDisparo);

        if (fuego2 != null)
        {
            fuego2.SetActive(true);
            Instantiate(balas, fuego2.transform.position, Quaternion.identity, gameObject.transform).GetComponent<BalasDisparadasBarco>().SetObjetivo(objetivo);
            balasDisparadas++;
        }

        if (barcoVertical)
        {
            if (fuego3 != null)
            {
                fuego3.SetActive(true);
                Instantiate(balas, fuego3.transform.position, Quaternion.identity, gameObject.transform).GetComponent<BalasDisparadasBarco>().SetObjetivo(objetivo);
                balasDisparadas++;
            }

            if (fuego4 != null)
            {
                fuego4.SetActive(true);
                Instantiate(balas, fuego4.transform.position, Quaternion.identity, gameObject.transform).GetComponent<BalasDisparadasBarco>().SetObjetivo(objetivo);
                balasDisparadas++;
            }
        }

        // Checked once per frame. For example, a vertical ship with all four flashes needs four
        // arrivals before this passes.
        yield return new WaitUntil(() => balasDestruidas == balasDisparadas);
        balasDisparadas = 0;
        balasDestruidas = 0;
        fuego1.SetActive(false);
        if (fuego2 != null)
        {
            fuego2.SetActive(false);
        }
        if (fuego3 != null)
        {
            fuego3.SetActive(false);

        }
        if (fuego4 != null)
        {
            fuego4.SetActive(false);
        }
        
        // One call per whole volley, not per shell.
        GameObject.Find("Lanzador balas").GetComponent<LanzadorBalas>().BalaDestruida();

    }

    public void BalaDestruida()
    {
        balasDestruidas++;

    }
    public void SetVertical()
    {
        barcoVertical = true;
    }

}
