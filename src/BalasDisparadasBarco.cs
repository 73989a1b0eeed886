using UnityEngine;

public class BalasDisparadasBarco : MonoBehaviour
{
    //script que maneja las balas disparadas por los barcos
    private GameObject objetivo;
    /// <summary>
    /// Needs SetObjetivo to have been called first, since Update reads the target every frame.
    /// </summary>
    private void Update()
    {
        // Mueve las balas hacia el objetivo
        transform.position = Vector3.MoveTowards(transform.position, objetivo.transform.position, 600 * Time.deltaTime);
        // Height is pinned at 30 so the shell flies level however high the target sits.
        transform.position = new Vector3(transform.position.x, 30, transform.position.z);
        transform.LookAt(objetivo.transform);
        // The shell has arrived once it is within 50 units of the target on both x and z.
        if (Mathf.Abs(transform.position.x - objetivo.transform.position.x) < 50 && Mathf.Abs(transform.position.z - objetivo.transform.position.z) < 50)
        {
            // The parent must implement IDisparar, because the shell is created as a child of the
            // shooter.
            transform.parent.GetComponent<IDisparar>().BalaDestruida();
            Destroy(gameObject);
        }
    }

    public void SetObjetivo(GameObject objetivo)
    {
        this.objetivo = objetivo;
    }
}
