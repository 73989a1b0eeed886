/*
 * Runs an endless menu-screen firing loop. Each cycle picks one random target, aims every turret
 * body at it, switches on the turrets' firing children and launches a bullet that then flies to
 * the target on its own. Turrets 1 and 2 and their bodies are required, while 3 and 4 are skipped
 * when null, with each body and each turret checked separately. The bullet's
 * VueloBalasMenuPrincipal triggers the target's ActivarEfectoEnColision on arrival, so every entry
 * in objetivos needs that component. One cycle lasts 0.5 plus recarga seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AnimacionMenuPrincipal : MonoBehaviour
{

    [Header("Bala")]
    public GameObject bala;

    [Header("Torretas")]
    public GameObject torreta1;
    public GameObject torreta2;
    public GameObject torreta3;
    public GameObject torreta4;
    public GameObject cuerpoTorreta1;
    public GameObject cuerpoTorreta2;
    public GameObject cuerpoTorreta3;
    public GameObject cuerpoTorreta4;

    [Header("Objetivos a disparar")]
    public GameObject[] objetivos;

    [Header("Tiempo de recarga")]
    public int recarga;
    private int rand;
    private AudioSource audioSource;
    public AudioClip audioClip;


    private void Start()
    {
        audioSource = GetComponent<AudioSource>();
        StartCoroutine(Disparo());
    }

    private IEnumerator Disparo()
    {
        while (true)
        {
            // The int overload excludes the upper bound, so with 4 targets rand is 0 to 3. The
            // same index is used for aiming, for the bullet and for its target.
            rand = Random.Range(0, objetivos.Length);
            cuerpoTorreta1.transform.LookAt(objetivos[rand].transform);
            cuerpoTorreta2.transform.LookAt(objetivos[rand].transform);
            if (cuerpoTorreta3 != null)
            {
                cuerpoTorreta3.transform.LookAt(objetivos[rand].transform);
            }
            if (cuerpoTorreta4 != null)
            {
                cuerpoTorreta4.transform.LookAt(objetivos[rand].transform);
            }
            // Each turret must have at least three children, and each of those at least two
            // children, for the GetChild calls here and below.
            torreta1.transform.GetChild(0).gameObject.SetActive(true);
            torreta1.transform.GetChild(1).gameObject.SetActive(true);
            torreta1.transform.GetChild(2).gameObject.SetActive(true);
            torreta2.transform.GetChild(0).gameObject.SetActive(true);
            torreta2.transform.GetChild(1).gameObject.SetActive(true);
            torreta2.transform.GetChild(2).gameObject.SetActive(true);
            if (torreta3 != null)
            {
                torreta3.transform.GetChild(0).gameObject.SetActive(true);
                torreta3.transform.GetChild(1).gameObject.SetActive(true);
                torreta3.transform.GetChild(2).gameObject.SetActive(true);
            }
            if (torreta4 != null)
            {
                torreta4.transform.GetChild(0).gameObject.SetActive(true);
                torreta4.transform.GetChild(1).gameObject.SetActive(true);
                torreta4.transform.GetChild(2).gameObject.SetActive(true);
            }
            // Spawning as a child of this object makes the localPosition below an offset of 14.67
            // units along this object's local Z. The bullet is then aimed and unparented so it
            // flies in world space.
            GameObject balaAux = Instantiate(bala, transform.position, Quaternion.identity, gameObject.transform);
            // The bullet prefab must carry VueloBalasMenuPrincipal, and the bullet stays idle
            // until it is given the target.
            balaAux.GetComponent<VueloBalasMenuPrincipal>().SetObjetivo(objetivos[rand]);
            balaAux.transform.localPosition = new Vector3(0, 0, 14.67f);
            balaAux.transform.LookAt(objetivos[rand].transform);
            balaAux.transform.SetParent(null);
            audioSource.PlayOneShot(audioClip);

            yield return new WaitForSeconds(0.5f);
            // Half a second after the shot, the second child of each firing child is switched on
            // as a follow-up stage.
            torreta1.transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(true);
            torreta1.transform.GetChild(1).transform.GetChild(1).gameObject.SetActive(true);
            torreta1.transform.GetChild(2).transform.GetChild(1).gameObject.SetActive(true);
            torreta2.transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(true);
            torreta2.transform.GetChild(1).transform.GetChild(1).gameObject.SetActive(true);
            torreta2.transform.GetChild(2).transform.GetChild(1).gameObject.SetActive(true);
            if (torreta3 != null)
            {
                torreta3.transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(true);
                torreta3.transform.GetChild(1).transform.GetChild(1).gameObject.SetActive(true);
                torreta3.transform.GetChild(2).transform.GetChild(1).gameObject.SetActive(true);
            }
            if (torreta4 != null)
            {
                torreta4.transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(true);
                torreta4.transform.GetChild(1).transform.GetChild(1).gameObject.SetActive(true);
                torreta4.transform.GetChild(2).transform.GetChild(1).gameObject.SetActive(true);
            }
            // After the reload wait, the grandchildren are turned off before their parents, so
            // every turret is back in its idle state before the next target is picked.
            yield return new WaitForSeconds(recarga);
            torreta1.transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(false);
            torreta1.transform.GetChild(1).transform.GetChild(1).gameObject.SetActive(false);
            torreta1.transform.GetChild(2).transform.GetChild(1).gameObject.SetActive(false);
            torreta1.transform.GetChild(0).gameObject.SetActive(false);
            torreta1.transform.GetChild(1).gameObject.SetActive(false);
            torreta1.transform.GetChild(2).gameObject.SetActive(false);
            torreta2.transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(false);
            torreta2.transform.GetChild(1).transform.GetChild(1).gameObject.SetActive(false);
            torreta2.transform.GetChild(2).transform.GetChild(1).gameObject.SetActive(false);
            torreta2.transform.GetChild(0).gameObject.SetActive(false);
            torreta2.transform.GetChild(1).gameObject.SetActive(false);
            torreta2.transform.GetChild(2).gameObject.SetActive(false);
            if (torreta3 != null)
            {
                torreta3.transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(false);
                torreta3.transform.GetChild(1).transform.GetChild(1).gameObject.SetActive(false);
                torreta3.transform.GetChild(2).transform.GetChild(1).gameObject.SetActive(false);
                torreta3.transform.GetChild(0).gameObject.SetActive(false);
                torreta3.transform.GetChild(1).gameObject.SetActive(false);
                torreta3.transform.GetChild(2).gameObject.SetActive(false);
            }
            if (torreta4 != null)
            {
                torreta4.transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(false);
                torreta4.transform.GetChild(1).transform.GetChild(1).gameObject.SetActive(false);
                torreta4.transform.GetChild(2).transform.GetChild(1).gameObject.SetActive(false);
                torreta4.transform.GetChild(0).gameObject.SetActive(false);
                torreta4.transform.GetChild(1).gameObject.SetActive(false);
                torreta4.transform.GetChild(2).gameObject.SetActive(false);
            }
        }
    }
}
