/*
 * Shows damage on the aircraft carrier, which has one fixed layout: four fires in children 1 to 4
 * and three explosions in children 5 to 7. PrenderFuego lights a fire from 1 to 4 with a sound.
 * Explosion activates child 0 and then plays the three explosions in turn.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ManejadorFuegosPortaaviones : MonoBehaviour, IManejadorFuegos
{
    private GameObject fuego1;
    private GameObject fuego2;
    private GameObject fuego3;
    private GameObject fuego4;
    private GameObject explosion1;
    private GameObject explosion2;
    private GameObject explosion3;
    private AudioSource audioSource;
    public AudioClip sonidoFuego;
    public AudioClip sonidoExplosion;

    // Start is called before the first frame update
    void Start()
    {
        audioSource = GameObject.Find("Sonido").GetComponent<AudioSource>();

        // No name check is needed here, since every carrier uses the same child order.
        fuego1 = transform.GetChild(1).gameObject;
        fuego2 = transform.GetChild(2).gameObject;
        fuego3 = transform.GetChild(3).gameObject;
        fuego4 = transform.GetChild(4).gameObject;

        explosion1 = transform.GetChild(5).gameObject;
        explosion2 = transform.GetChild(6).gameObject;
        explosion3 = transform.GetChild(7).gameObject;

    }

    public void PrenderFuego(int numeroFuego)
    {
        // Any other number lights nothing, though the fire sound still plays.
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
        // The timing differs from the other ships: the explosions come 1.5, 2.5 and 4 seconds
        // after the call.
        transform.GetChild(0).gameObject.SetActive(true);
        yield return new WaitForSeconds(1.5f);
        explosion1.SetActive(true);
        audioSource.PlayOneShot(sonidoExplosion);
        yield return new WaitForSeconds(1f);
        explosion2.SetActive(true);
        audioSource.PlayOneShot(sonidoExplosion);
        yield return new WaitForSeconds(1.5f);
        explosion3.SetActive(true);
        audioSource.PlayOneShot(sonidoExplosion);


    }
}
