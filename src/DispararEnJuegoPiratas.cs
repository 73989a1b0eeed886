/*
 * Pirate-ship version of the player's volley. After half a second it fires either four shells in
 * sequence or a single bow shell, depending on whether SetVertical was called. Shells are parented
 * to this ship and report arrival through BalaDestruida. When arrivals equal shots, the coroutine
 * turns off every flash and notifies LanzadorBalas once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DispararEnJuegoPiratas : MonoBehaviour, IDisparar
{
    public GameObject balas;
    public GameObject fuego1;
    public GameObject fuego2;
    public GameObject fuego3;
    public GameObject fuego4;
    public GameObject fuegoAdelante;
    /// <summary>
    /// Stays false unless SetVertical is called, and then selects the four-shell broadside instead
    /// of the single bow shot.
    /// </summary>
    private bool barcoVertical;
    private int balasDestruidas = 0;
    private int balasDisparadas = 0;
    public AudioClip sonidoDisparo;
    private AudioSource audioSource;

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
        // Hace una pequeña pausa antes de disparar
        yield return new WaitForSeconds(0.5f);
        // A vertical ship fires from all four side flashes 0.1 seconds apart, each with its own
        // sound; otherwise only fuegoAdelante fires.
        if (barcoVertical)
        {
            fuego1.SetActive(true);
            Instantiate(balas, fuego1.transform.position, Quaternion.identity, gameObject.transform).GetComponent<BalasDisparadasBarco>().SetObjetivo(objetivo);
            balasDisparadas++;
            audioSource.PlayOneShot(sonidoDisparo);
            // Earlier shells may arrive during these pauses; their counts just build up in
            // balasDestruidas until the check after the last shot.
            yield return new WaitForSeconds(0.1f);
            fuego2.SetActive(true);
            Instantiate(balas, fuego2.transform.position, Quaternion.identity, gameObject.transform).GetComponent<BalasDisparadasBarco>().SetObjetivo(objetivo);
            balasDisparadas++;
            audioSource.PlayOneShot(sonidoDisparo);
            yield return new WaitForSeconds(0.1f);
            fuego3.SetActive(true);
            Instantiate(balas, fuego3.transform.position, Quaternion.identity, gameObject.transform).GetComponent<BalasDisparadasBarco>().SetObjetivo(objetivo);
            balasDisparadas++;
            audioSource.PlayOneShot(sonidoDisparo);
            yield return new WaitForSeconds(0.1f);
            fuego4.SetActive(true);
            Instantiate(balas, fuego4.transform.position, Quaternion.identity, gameObject.transform).GetComponent<BalasDisparadasBarco>().SetObjetivo(objetivo);
            balasDisparadas++;
            audioSource.PlayOneShot(sonidoDisparo);
        }
        else
        {
            fuegoAdelante.SetActive(true);
            Instantiate(balas, fuegoAdelante.transform.position, Quaternion.identity, gameObject.transform).GetComponent<BalasDisparadasBarco>().SetObjetivo(objetivo);
            balasDisparadas++;
            audioSource.PlayOneShot(sonidoDisparo);
        }
        // The flashes stay lit until every shell has landed. The count is reset before the
        // launcher is told, so a new volley starts from zero.
        yield return new WaitUntil(() => balasDestruidas == balasDisparadas);
        balasDisparadas = 0;
        balasDestruidas = 0;
        // All five flashes are switched off whichever branch ran, so fuego1 to fuego4 and
        // fuegoAdelante all have to be assigned.
        fuego1.SetActive(false);
        fuego2.SetActive(false);
        fuego3.SetActive(false);
        fuego4.SetActive(false);
        fuegoAdelante.SetActive(false);
        
        GameObject.Find("Lanzador balas").GetComponent<LanzadorBalas>().BalaDestruida();

    }

    /// <summary>
    /// Called by each shell of this volley on arrival through its parent's IDisparar.
    /// </summary>
    public void BalaDestruida()
    {
        balasDestruidas++;

    }
    public void SetVertical()
    {
        barcoVertical = true;
    }
}
