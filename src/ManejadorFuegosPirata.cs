/*
 * Shows damage on a pirate ship. Start caches the mast and rigging under child 0 and the fires and
 * explosions by child index. Acorazado, Crucero or any other name selects four, three or two
 * fires. PrenderFuego lights one numbered fire with a sound. Explosion plays three explosions over
 * time and then brings the mast down through its Animator.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ManejadorFuegosPirata : MonoBehaviour, IManejadorFuegos
{
    private GameObject fuego1;
    private GameObject fuego2;
    private GameObject fuego3;
    private GameObject fuego4;
    private GameObject explosion1;
    private GameObject explosion2;
    private GameObject explosion3;
    private GameObject mastil;
    private GameObject cuerdas;
    private AudioSource audioSource;
    public AudioClip sonidoFuego;
    public AudioClip sonidoExplosion;

    // Start is called before the first frame update
    void Start()
    {
        audioSource = GameObject.Find("Sonido").GetComponent<AudioSource>();

        fuego1 = transform.GetChild(1).gameObject;
        fuego2 = transform.GetChild(2).gameObject;
        // Mast and rigging are the first two children of child 0 for every pirate model, so they
        // are read before the name check.
        mastil = transform.GetChild(0).transform.GetChild(0).gameObject;
        cuerdas = transform.GetChild(0).transform.GetChild(1).gameObject;
        if (name.Contains("Acorazado"))
        {
            fuego3 = transform.GetChild(3).gameObject;
            fuego4 = transform.GetChild(4).gameObject;

            explosion1 = transform.GetChild(5).gameObject;
            explosion2 = transform.GetChild(6).gameObject;
            explosion3 = transform.GetChild(7).gameObject;
        }
        else if (name.Contains("Crucero"))
        {
            fuego3 = transform.GetChild(3).gameObject;

            explosion1 = transform.GetChild(4).gameObject;
            explosion2 = transform.GetChild(5).gameObject;
            explosion3 = transform.GetChild(6).gameObject;
        }
        else
        {
            explosion1 = transform.GetChild(3).gameObject;
            explosion2 = transform.GetChild(4).gameObject;
            explosion3 = transform.GetChild(5).gameObject;
        }
       
    }

    /// <summary>
    /// Only 1 to 4 light a fire, and 3 or 4 need a ship with that many; the sound plays for any
    /// number.
    /// </summary>
    public void PrenderFuego(int numeroFuego)
    {
        switch (numeroFuego)
        {
            case 1:
                fuego1.SetActive(true);
                break;
            case 2:
                fuego2.SetActive(true);
                break;
            case 3:
                fuego3.SetActive(true);
                break;
            case 4:

                fuego4.SetActive(true);
                break;
        }

        audioSource.PlayOneShot(sonidoFuego);
    }

    public void Explosion()
    {
        StartCoroutine(explosion());
    }

    IEnumerator explosion()
    {
        // The explosions come 1.5, 2.5 and 3.3 seconds after the call. The rigging is hidden and
        // the mast animation enabled together with the last one.
        transform.GetChild(0).gameObject.SetActive(true);
        yield return new WaitForSeconds(1.5f);
        explosion1.SetActive(true);
        audioSource.PlayOneShot(sonidoExplosion);
        yield return new WaitForSeconds(1f);
        explosion2.SetActive(true);
        audioSource.PlayOneShot(sonidoExplosion);
        yield return new WaitForSeconds(0.8f);
        explosion3.SetActive(true);
        cuerdas.SetActive(false);
        audioSource.PlayOneShot(sonidoExplosion);
        mastil.GetComponent<Animator>().enabled = true;


    }
}
