/*
 * Flashes a child light at random intervals with one of two thunder clips, repeating forever from
 * Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ControladorRelampagos : MonoBehaviour
{
    private GameObject luz;
    public AudioClip relampago1;
    public AudioClip relampago2;
    private AudioSource audioSource;
    private int rand;

    private void Start()
    {
        luz = transform.GetChild(0).gameObject;
        audioSource = GetComponent<AudioSource>();
        StartCoroutine(Relampagos());
    }

    private IEnumerator Relampagos()
    {
        while (true)
        {
            // The int overload excludes 11, so waits are whole seconds from 5 to 10.
            yield return new WaitForSeconds(Random.Range(5,11));
            luz.SetActive(true);
            // Returns 1 or 2, so each clip plays about half the time. The flash then lasts 0.2 to
            // 0.5 s, taken from the float overload.
            rand = Random.Range(1,3);
            if (rand == 1)
            {
                audioSource.PlayOneShot(relampago1);
            }
            else
            {
                audioSource.PlayOneShot(relampago2);
            }
            yield return new WaitForSeconds(Random.Range(0.2f,0.5f));
            luz.SetActive(false);
        }
    }
}
