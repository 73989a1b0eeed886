/*
 * Pages the achievements camera between four fixed positions with left and right buttons, starting
 * on the first.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoverCamaraLogros : MonoBehaviour
{
    public Button botonIzquierda;
    public Button botonDerecha;

    private Camera camara;
    /// <summary>
    /// Page index is 1-based and kept between 1 and limiteDerecha (4); the camera always starts on
    /// page 1.
    /// </summary>
    private int posicionCamara = 1;
    /// <summary>
    /// Fixed world positions for pages 1 to 4. They differ only in X, by roughly 1970 to 1984 units
    /// each.
    /// </summary>
    private Vector3 posicion1 = new Vector3(-1940, 44, 42);
    private Vector3 posicion2 = new Vector3(29.2f, 44, 42);
    private Vector3 posicion3 = new Vector3(2008.2f, 44, 42);
    private Vector3 posicion4 = new Vector3(3992, 44, 42);
    /// <summary>
    /// Upper bound for MoverDerecha. Raising it above 4 without a fifth position would let the
    /// index advance while the camera stays put.
    /// </summary>
    private int limiteDerecha = 4;

    private void Start()
    {
        camara = Camera.main;
        camara.transform.position = posicion1;
        botonIzquierda.onClick.AddListener(MoverIzquierda);
        botonDerecha.onClick.AddListener(MoverDerecha);
    }

    private void MoverIzquierda()
    {
        // On page 1 clicks are ignored. After the decrement the index is 1 to 3, so no branch for
        // page 4 is needed.
        if(posicionCamara > 1)
        {
            posicionCamara--;
            if(posicionCamara == 1)
            {
                camara.transform.position = posicion1;
            }
            else if(posicionCamara == 2)
            {
                camara.transform.position = posicion2;
            }
            else if(posicionCamara == 3)
            {
                camara.transform.position = posicion3;
            }
        }
        
    }

    private void MoverDerecha()
    {
        // Mirrors MoverIzquierda: after the increment the index is 2 to 4, so page 1 never needs a
        // branch here.
        if(posicionCamara < limiteDerecha)
        {
            posicionCamara++;
            if (posicionCamara == 2)
            {
                camara.transform.position = posicion2;
            }
            else if (posicionCamara == 3)
            {
                camara.transform.position = posicion3;
            }
            else if (posicionCamara == 4)
            {
                camara.transform.position = posicion4;
            }
        }
    }
}
