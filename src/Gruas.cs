/*
 * Swings this object about its world y axis forever, from a coroutine started in Start. After a
 * random 3 to 8 second wait it turns one way, waits again, then turns back the other way.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Gruas : MonoBehaviour
{
    public float anguloRotacion;
    public float velocidadRotacion;

    void Start()
    {
        StartCoroutine(AnimacionGrua());
    }

    IEnumerator AnimacionGrua()
    {
        float contador=0;
        while(true)
        {
            yield return new WaitForSeconds(Random.Range(3,9));
            // contador counts frames, not degrees. With anguloRotacion 90 and velocidadRotacion 30
            // at 60 fps, each frame turns 0.5 degrees, so the phase turns about 45 degrees.
            while(contador<anguloRotacion)
            {
                transform.rotation = Quaternion.Euler(transform.eulerAngles.x, transform.eulerAngles.y + velocidadRotacion * Time.deltaTime, transform.eulerAngles.z);
                contador++;
                yield return null;
            }
            contador=0;
            yield return new WaitForSeconds(Random.Range(3,9));
            // The return turn runs the same number of frames, so it lands back where it started
            // only if frame times match the first phase.
            while(contador<anguloRotacion)
            {
                transform.rotation = Quaternion.Euler(transform.eulerAngles.x, transform.eulerAngles.y - velocidadRotacion * Time.deltaTime, transform.eulerAngles.z);
                contador++;
                yield return null;
            }
            contador=0;
        }
    }
}
