/*
 * Drops the bomb straight down at velocidadCaida units per second; below height 10 it reports the
 * bombing finished to LanzadorBalas and destroys itself.
 */
using UnityEngine;

public class Bomba : MonoBehaviour
{
    public float velocidadCaida;

    private void Update()
    {
        transform.position = new Vector3(transform.position.x, transform.position.y - velocidadCaida * Time.deltaTime, transform.position.z);
        if (transform.position.y < 10)
        {
            GameObject.Find("Lanzador balas").GetComponent<LanzadorBalas>().BombardeoTerminado();
            Destroy(gameObject);
        }
    }

}
