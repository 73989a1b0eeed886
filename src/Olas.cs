/*
 * Animates a row of ten child columns as a travelling wave. GenerarOlas starts one LevantarColumna
 * coroutine per column, staggered by tiempoEsperaBajadaOla, then rests frecuenciaOla before the
 * next wave. All columns read the shared rand index, so one wave rises to a single height from
 * posiblesAlturasOlas.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Olas : MonoBehaviour
{
    private GameObject columna1;
    private GameObject columna2;
    private GameObject columna3;
    private GameObject columna4;
    private GameObject columna5;
    private GameObject columna6;
    private GameObject columna7;
    private GameObject columna8;
    private GameObject columna9;
    private GameObject columna10;
    public float frecuenciaOla;
    public float velocidadSubidaOla;
    public float tiempoEsperaBajadaOla;
    public int posicionInicial;
    public float[] posiblesAlturasOlas;
    private int rand;

    private void Start()
    {
        // The object needs at least ten children, which are taken in hierarchy order.
        columna1 = transform.GetChild(0).gameObject;
        columna2 = transform.GetChild(1).gameObject;
        columna3 = transform.GetChild(2).gameObject;
        columna4 = transform.GetChild(3).gameObject;
        columna5 = transform.GetChild(4).gameObject;
        columna6 = transform.GetChild(5).gameObject;
        columna7 = transform.GetChild(6).gameObject;
        columna8 = transform.GetChild(7).gameObject;
        columna9 = transform.GetChild(8).gameObject;
        columna10 = transform.GetChild(9).gameObject;
        StartCoroutine(GenerarOlas());
    }

    private IEnumerator GenerarOlas()
    {

        while (true)
        {
            // Chosen once per wave. Because columns read rand every frame, a column still rising
            // when the next wave picks a new index heads for the new height.
            rand = Random.Range(0, posiblesAlturasOlas.Length);
            StartCoroutine(LevantarColumna(columna1));
            // Each column starts tiempoEsperaBajadaOla after the previous one; with 0.2 s, column
            // 10 starts 1.8 s after column 1.
            yield return new WaitForSeconds(tiempoEsperaBajadaOla);
            StartCoroutine(LevantarColumna(columna2));
            yield return new WaitForSeconds(tiempoEsperaBajadaOla);
            StartCoroutine(LevantarColumna(columna3));
            yield return new WaitForSeconds(tiempoEsperaBajadaOla);
            StartCoroutine(LevantarColumna(columna4));
            yield return new WaitForSeconds(tiempoEsperaBajadaOla);
            StartCoroutine(LevantarColumna(columna5));
            yield return new WaitForSeconds(tiempoEsperaBajadaOla);
            StartCoroutine(LevantarColumna(columna6));
            yield return new WaitForSeconds(tiempoEsperaBajadaOla);
            StartCoroutine(LevantarColumna(columna7));
            yield return new WaitForSeconds(tiempoEsperaBajadaOla);
            StartCoroutine(LevantarColumna(columna8));
            yield return new WaitForSeconds(tiempoEsperaBajadaOla);
            StartCoroutine(LevantarColumna(columna9));
            yield return new WaitForSeconds(tiempoEsperaBajadaOla);
            StartCoroutine(LevantarColumna(columna10));
            yield return new WaitForSeconds(tiempoEsperaBajadaOla);
            // After column 10 starts, the loop waits one more step plus frecuenciaOla, so waves
            // begin every 10 x tiempoEsperaBajadaOla + frecuenciaOla. With 0.2 and 2, that is
            // every 4 s.
            yield return new WaitForSeconds(frecuenciaOla);
        }
        
    }

    private IEnumerator LevantarColumna(GameObject columna)
    {
        // Steps are per frame and must be above 0. From 0 with a step of 0.3 toward 1, the column
        // passes 0.3, 0.6, 0.9 and 1.2, and the next line snaps it back to 1.
        while (columna.transform.localPosition.y < posiblesAlturasOlas[rand])
        {
            columna.transform.localPosition = new Vector3(columna.transform.localPosition.x, columna.transform.localPosition.y + velocidadSubidaOla, columna.transform.localPosition.z);
            yield return null;
        }
        columna.transform.localPosition = new Vector3(columna.transform.localPosition.x, posiblesAlturasOlas[rand], columna.transform.localPosition.z);
        // Holds at the peak for the same delay used to stagger the columns.
        yield return new WaitForSeconds(tiempoEsperaBajadaOla);

        // Falls by the same step to posicionInicial and then snaps to it, so a column ends exactly
        // at rest even when the step overshoots.
        while(columna.transform.localPosition.y > posicionInicial)
        {
            columna.transform.localPosition = new Vector3(columna.transform.localPosition.x, columna.transform.localPosition.y - velocidadSubidaOla, columna.transform.localPosition.z);
            yield return null;
        }
        columna.transform.localPosition = new Vector3(columna.transform.localPosition.x, posicionInicial, columna.transform.localPosition.z);
    }
}
