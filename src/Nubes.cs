/*
 * Scrolls a cloud left each frame, spawns its successor once it passes x = -100 and destroys it at
 * x = -2201.
 */
using UnityEngine;

public class Nubes : MonoBehaviour
{
    private Vector3 posicionInicial = new Vector3(1980,27.46457f,10.19984f);
    private const float posicionFinal = -2201;
    private const float crearNube = -100;
    public float velocidadNube;
    private bool nubeCreada = false;

    void Update()
    {
        transform.position = new Vector3(transform.position.x - velocidadNube, transform.position.y, transform.position.z);
        if(transform.position.x <= crearNube && nubeCreada == false)
        {
            // The copy is made while nubeCreada is still false, so the new cloud can later spawn
            // its own successor, which keeps a chain of clouds going.
            Instantiate(gameObject,posicionInicial,Quaternion.identity);
            nubeCreada = true;
        }
        if(transform.position.x <= posicionFinal)
        {
            Destroy(this.gameObject);
        }
    }
}
