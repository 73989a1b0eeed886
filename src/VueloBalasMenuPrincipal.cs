/*
 * Moves a menu bullet straight toward its target at 300 units per second and, on arrival, fires
 * the target's effect and removes the bullet.
 */
using UnityEngine;

public class VueloBalasMenuPrincipal : MonoBehaviour
{

    private GameObject objetivo;

    void Update()
    {
        // The bullet does not move until SetObjetivo is called, or after its target has been
        // destroyed.
        if (objetivo != null)
        {
            transform.position = Vector3.MoveTowards(transform.position, objetivo.transform.position, 300 * Time.deltaTime);
            // Arrival is tested within 10 units on both X and Z; the target must carry
            // ActivarEfectoEnColision.
            if (Mathf.Abs(transform.position.x - objetivo.transform.position.x) < 10 && Mathf.Abs(transform.position.z - objetivo.transform.position.z) < 10)
            {
                objetivo.GetComponent<ActivarEfectoEnColision>().ActivarEfecto();
                Destroy(this.gameObject);
            }
        }
    }

    public void SetObjetivo(GameObject objetivo)
    {
        this.objetivo = objetivo;
    }
}
