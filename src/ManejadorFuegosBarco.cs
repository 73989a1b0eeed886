/*
 * Shows damage on a player warship. Start picks its fire, explosion and turret child objects by
 * fixed child indices, choosing the layout by which ship type appears in the object's name.
 * PrenderFuego lights one numbered fire with a sound, and Explosion runs a timed chain of three
 * explosions that also starts the turret animations. Start must have run before either method is
 * called.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ManejadorFuegosBarco : MonoBehaviour, IManejadorFuegos
{
    private GameObject fuego1;
    private GameObject fuego2;
    private GameObject fuego3;
    private GameObject fuego4;
    private GameObject explosion1;
    private GameObject explosion2;
    private GameObject explosion3;
    private GameObject torretaAtras;
    private GameObject torretaAdelante;
    private AudioSource audioSource;
    public AudioClip sonidoFuego;
    public AudioClip sonidoExplosion;


    // Start is called before the first frame update
    void Start()
    {
        audioSource = GameObject.Find("Sonido").GetComponent<AudioSource>();

        fuego1 = transform.GetChild(1).gameObject;
        fuego2 = transform.GetChild(2).gameObject;
        // The name decides the child layout: Acorazado has four fires, Crucero three, and Corbeta,
        // Destructor and Fragata two; the explosions take the next three children. Names are
        // tested in this order, so the first match wins. A name matching none leaves the
        // explosions and turrets null.
        if (name.Contains("Acorazado"))
        {
             fuego3 = transform.GetChild(3).gameObject;
             fuego4 = transform.GetChild(4).gameObject;

            explosion1 = transform.GetChild(5).gameObject;
            explosion2 = transform.GetChild(6).gameObject;
            explosion3 = transform.GetChild(7).gameObject;
            // Turrets sit under the first child of child 0, at indices that differ per model, for
            // example 8 and 11 here.
            torretaAtras = transform.GetChild(0).transform.GetChild(0).transform.GetChild(8).gameObject;
            torretaAdelante = transform.GetChild(0).transform.GetChild(0).transform.GetChild(11).gameObject;
        }
        else if (name.Contains("Crucero"))
        {
             fuego3 = transform.GetChild(3).gameObject;

            explosion1 = transform.GetChild(4).gameObject;
            explosion2 = transform.GetChild(5).gameObject;
            explosion3 = transform.GetChild(6).gameObject;
            torretaAtras = transform.GetChild(0).transform.GetChild(0).transform.GetChild(8).gameObject;
            torretaAdelante = transform.GetChild(0).transform.GetChild(0).transform.GetChild(7).gameObject;
        }
        else if (name.Contains("Corbeta"))
        {
            explosion1 = transform.GetChild(3).gameObject;
            explosion2 = transform.GetChild(4).gameObject;
            explosion3 = transform.GetChild(5).gameObject;

            torretaAtras = transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).gameObject;
            torretaAdelante = transform.GetChild(0).transform.GetChild(0).transform.GetChild(1).gameObject;
        }
        else if (name.Contains("Destructor"))
        {
            explosion1 = transform.GetChild(3).gameObject;
            explosion2 = transform.GetChild(4).gameObject;
            explosion3 = transform.GetChild(5).gameObject;
            torretaAtras = transform.GetChild(0).transform.GetChild(0).transform.GetChild(3).gameObject;
            torretaAdelante = transform.GetChild(0).transform.GetChild(0).transform.GetChild(2).gameObject;

        }
        else if (name.Contains("Fragata"))
        {
            explosion1 = transform.GetChild(3).gameObject;
            explosion2 = transform.GetChild(4).gameObject;
            explosion3 = transform.GetChild(5).gameObject;
            torretaAtras = transform.GetChild(0).transform.GetChild(0).transform.GetChild(2).gameObject;
            torretaAdelante = transform.GetChild(0).transform.GetChild(0).transform.GetChild(1).gameObject;
        }
        
    }

    public void PrenderFuego(int numeroFuego) // Prende el fuego del barco
    {
        // Numbers outside 1 to 4 light nothing but still play the sound. A number above the ship's
        // fire count, such as 3 on a Corbeta, refers to a field that was never assigned.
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

    public void Explosion() // Explota el barco
    {
        StartCoroutine(explosion());
    }

    IEnumerator explosion()
    {
        // Child 0 is activated first. The three explosions then follow 1.5, 2.5 and 3.3 seconds
        // after the call, each with the explosion sound.
        transform.GetChild(0).gameObject.SetActive(true);
        yield return new WaitForSeconds(1.5f);
        explosion1.SetActive(true);        
        audioSource.PlayOneShot(sonidoExplosion);
        yield return new WaitForSeconds(1f);
        explosion2.SetActive(true);
        audioSource.PlayOneShot(sonidoExplosion);
        //activa la animacion de las torretas
        torretaAdelante.GetComponent<Animator>().enabled = true;
        yield return new WaitForSeconds(0.8f);
        explosion3.SetActive(true);
        audioSource.PlayOneShot(sonidoExplosion);

        torretaAtras.GetComponent<Animator>().enabled = true;


    }


}
