/*
 * Flies a plane along negative X at a target's row, drops one bomb as it passes over the target
 * and removes itself past x = -100. SetObjetivo places the plane and starts Volar, which runs only
 * once that call has been made.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class VueloAvion : MonoBehaviour
{

    private GameObject objetivo;
    public float velocidad;
    public GameObject bomba;
    private bool tirarBomba = true;

    public void SetObjetivo(GameObject objetivo)
    {
        this.objetivo = objetivo;
        // "10" is tested before "1" because a name ending in 10 also contains "1". The first
        // matching digit wins, and a name with no digit leaves the position unchanged.
        if (objetivo.name.Contains("10"))
        {
            transform.position = new Vector3(2300, 135, 49);
        }
        else if (objetivo.name.Contains("1"))
        {
            transform.position = new Vector3(2300, 135, 951);
        }
        else if (objetivo.name.Contains("2"))
        {
            transform.position = new Vector3(2300, 135, 849);
        }
        else if (objetivo.name.Contains("3"))
        {
            transform.position = new Vector3(2300, 135, 749);
        }
        else if (objetivo.name.Contains("4"))
        {
            transform.position = new Vector3(2300, 135, 649);
        }
        else if (objetivo.name.Contains("5"))
        {
            transform.position = new Vector3(2300, 135, 550);
        }
        else if (objetivo.name.Contains("6"))
        {
            transform.position = new Vector3(2300, 135, 450);
        }
        else if (objetivo.name.Contains("7"))
        {
            transform.position = new Vector3(2300, 135, 350);
        }
        else if (objetivo.name.Contains("8"))
        {
            transform.position = new Vector3(2300, 135, 250);
        }
        else if (objetivo.name.Contains("9"))
        {
            transform.position = new Vector3(2300, 135, 150);
        }
        transform.rotation = Quaternion.Euler(0, 180, 0);
        StartCoroutine(Volar());
    }

    private IEnumerator Volar()
    {
        while (true)
        {
            transform.position = new Vector3(transform.position.x - velocidad * Time.deltaTime, transform.position.y, transform.position.z);

            // Only X is compared, within 10 units, and tirarBomba limits the drop to one bomb per
            // plane. velocidad x Time.deltaTime must stay under 20 for some frame to land inside
            // that window.
            if(Mathf.Abs(transform.position.x - objetivo.transform.position.x) < 10 && tirarBomba)
            {
                Instantiate(bomba, transform.position, Quaternion.identity);
                tirarBomba = false;
            }

            // Destroying the object also ends this coroutine.
            if(transform.position.x < -100)
            {
                Destroy(this.gameObject);
            }

            yield return null;
        }
    }
}
