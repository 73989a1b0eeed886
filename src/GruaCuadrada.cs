/*
 * Moves this object back and forth along its local z axis forever. A coroutine started in Start
 * waits a random whole number of seconds, slides z down to posicionFinal, waits again, then slides
 * it back up to posicionInicial.
 */
using System.Collections.Generic;
using UnityEngine;

public class GruaCuadrada : MonoBehaviour
{
    private float posicionInicial=118;
    private float posicionFinal=55.8f;
    public float velocidad;

    void Start()
    {
        StartCoroutine(AnimacionGrua());
    }

    System.Collections.IEnumerator AnimacionGrua()
    {
        while(true)
        {
            // The int overload of Random.Range leaves out its maximum, so each wait is 3 to 8
            // whole seconds.
            yield return new WaitForSeconds(Random.Range(3,9));
            // If z already starts at or below posicionFinal this loop is skipped. With velocidad
            // at 0 or below it never finishes.
            while (transform.localPosition.z > posicionFinal)
            {
                transform.localPosition = new Vector3(transform.localPosition.x,transform.localPosition.y,transform.localPosition.z - velocidad * Time.deltaTime);
                yield return null;
            }
            // Snaps to the exact end value, because the last frame's step usually passes it.
            transform.localPosition = new Vector3(transform.localPosition.x,transform.localPosition.y,posicionFinal);
            yield return new WaitForSeconds(Random.Range(3,9));
            while (transform.localPosition.z < posicionInicial)
            {
                transform.localPosition = new Vector3(transform.localPosition.x,transform.localPosition.y,transform.localPosition.z + velocidad * Time.deltaTime);
                yield return null;
            }
            transform.localPosition = new Vector3(transform.localPosition.x,transform.localPosition.y,posicionInicial);
        }
    }
}
