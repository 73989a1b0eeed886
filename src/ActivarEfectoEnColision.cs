/*
 * Shows a one-second effect with a sound when hit and, for explosions, also tilts the object about
 * Z and back. ActivarEfecto picks the path from efectoEsExplosion. puedeSacudir lets only one
 * shake run at a time, so hits during a shake still show the effect but do not restart the tilt.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ActivarEfectoEnColision : MonoBehaviour
{
    
    private GameObject efecto;
    public bool efectoEsExplosion;

    [Header("Angulos")]
    public float anguloX;
    public float anguloY;
    public float anguloSacudida;

    [Header("Velocidad de rotaciones de sacudida")]
    public float velocidadIda;
    public float velocidadRetorno;
    public float pausaSacudida;
    private bool puedeSacudir = true;
    public AudioClip efectoSonido;
    public AudioSource audioSource;

    private void Start()
    {
        // The transform needs at least one child, and that child is the object switched on and off
        // as the effect.
        efecto = transform.GetChild(0).gameObject;
    }

    public void ActivarEfecto()
    {
        if (efectoEsExplosion)
        {
            StartCoroutine(ActivarEfectoExplosion());
            if (puedeSacudir)
            {
                StartCoroutine(Sacudida());
            }
        }
        else
        {
            StartCoroutine(ActivarEfectoAgua());
        }
    }

    private IEnumerator ActivarEfectoAgua()
    {
        efecto.SetActive(true);
        audioSource.PlayOneShot(efectoSonido);
        yield return new WaitForSeconds(1f);
        efecto.SetActive(false);
    }

    private IEnumerator ActivarEfectoExplosion()
    {
        efecto.SetActive(true);
        audioSource.PlayOneShot(efectoSonido);
        yield return new WaitForSeconds(1f);
        efecto.SetActive(false);
    }

    private IEnumerator Sacudida()
    {
        puedeSacudir = false;

        while (Quaternion.Angle(transform.rotation, Quaternion.Euler(anguloX, anguloY, anguloSacudida)) > 0.01f)
        {
            // Lerp with a fixed per-frame factor closes that share of the remaining angle each
            // frame, so 0.1 leaves 90% of the angle after one frame. Both speed values must be
            // above 0, or the loop never reaches the 0.01-degree stop.
            transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(anguloX, anguloY, anguloSacudida), velocidadIda);
            yield return null;
        }

        yield return null;

        while (Quaternion.Angle(transform.rotation, Quaternion.Euler(anguloX, anguloY, 0)) > 0.01f)
        {
            transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(anguloX, anguloY, 0), velocidadRetorno);
            yield return null;
        }

        puedeSacudir = true;
        transform.rotation = Quaternion.Euler(anguloX, anguloY, 0);

    }

}
