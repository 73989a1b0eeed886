/*
 * Shows damage on a submarine. Any PrenderFuego call lights its single fire in child 1 with a
 * sound. Explosion activates child 0, then shows the explosion in child 2 after 1.5 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ManejadorFuegoSubmarino : MonoBehaviour, IManejadorFuegos
{
    private GameObject fuego1;
    private GameObject explosion1;
    private AudioSource audioSource;
    public AudioClip sonidoFuego;
    public AudioClip sonidoExplosion;


    // Start is called before the first frame update
    void Start()
    {
        audioSource = GameObject.Find("Sonido").GetComponent<AudioSource>();

        fuego1 = transform.GetChild(1).gameObject;
        explosion1 = transform.GetChild(2).gameObject;
    }

    /// <summary>
    /// numeroFuego is ignored, since the submarine has one fire.
    /// </summary>
    public void PrenderFuego(int numeroFuego)
    {
        fuego1.SetActive(true);
        audioSource.PlayOneShot(sonidoFuego);
    }

    public void Explosion()
    {
        StartCoroutine(explosion());
    }

    IEnumerator explosion()
    {
        transform.GetChild(0).gameObject.SetActive(true);
        yield return new WaitForSeconds(1.5f);
        explosion1.SetActive(true);
        audioSource.PlayOneShot(sonidoExplosion);

    }

}
