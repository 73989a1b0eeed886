/*
 * Builds the achievements screen once at Start. For each of four boards it spawns an unlocked or a
 * locked model at that board's marker and styles the board's label. Board n counts as unlocked
 * when SingletonJugador.Instance.GetJefesVencidos() is at least n. With 2, the first two boards
 * show their models with white text and hidden lock images, while boards 3 and 4 show locked
 * models, the candado sprite and black text.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ControladorLogros : MonoBehaviour
{
    /// <summary>
    /// Shared lock sprite, assigned to the lock image of every board that stays locked.
    /// </summary>
    public Sprite candado;

    [Header("Tablero 1")]
    public GameObject cuatroAcorazados;
    public GameObject cuatroAcorazadosBloqueado;
    public GameObject posicionTablero1;
    public Image candadoTablero1;
    public TextMeshProUGUI textoTablero1;

    [Header("Tablero 2")]
    public GameObject portaaviones;
    public GameObject portaavionesBloqueado;
    public GameObject posicionTablero2;
    public Image candadoTablero2;
    public TextMeshProUGUI textoTablero2;

    [Header("Tablero 3")]
    public GameObject granFlota;
    public GameObject granFlotaBloqueado;
    public GameObject posicionTablero3;
    public Image candadoTablero3;
    public TextMeshProUGUI textoTablero3;

    [Header("Tablero 4")]
    public GameObject submarino;
    public GameObject submarinoBloqueado;
    public GameObject posicionTablero4;
    public Image candadoTablero4;
    public TextMeshProUGUI textoTablero4;

    private void Start()
    {
        if(SingletonJugador.Instance.GetJefesVencidos() >= 1)
        {
            // Models are spawned unparented at the marker's world position. Boards 1, 2 and 4 face
            // 270 degrees about Y, while board 3 uses no rotation.
            Instantiate(cuatroAcorazados, posicionTablero1.transform.position, Quaternion.Euler(0, 270, 0));
            candadoTablero1.gameObject.SetActive(false);
            textoTablero1.color = Color.white;
        }
        else
        {
            // The locked branch keeps the lock image active and only swaps its sprite, whereas the
            // unlocked branch deactivates the image.
            Instantiate(cuatroAcorazadosBloqueado, posicionTablero1.transform.position, Quaternion.Euler(0, 270, 0));
            candadoTablero1.sprite = candado;
            textoTablero1.color = Color.black;
        }

        if (SingletonJugador.Instance.GetJefesVencidos() >= 2)
        {
            Instantiate(portaaviones, posicionTablero2.transform.position, Quaternion.Euler(0, 270, 0));
            candadoTablero2.gameObject.SetActive(false);
            textoTablero2.color = Color.white;
        }
        else
        {
            Instantiate(portaavionesBloqueado, posicionTablero2.transform.position, Quaternion.Euler(0, 270, 0));
            candadoTablero2.sprite = candado;
            textoTablero2.color = Color.black;
        }

        if (SingletonJugador.Instance.GetJefesVencidos() >= 3)
        {
            Instantiate(granFlota, posicionTablero3.transform.position, Quaternion.Euler(0, 0, 0));
            candadoTablero3.gameObject.SetActive(false);
            textoTablero3.color = Color.white;
        }
        else
        {
            Instantiate(granFlotaBloqueado, posicionTablero3.transform.position, Quaternion.Euler(0, 0, 0));
            candadoTablero3.sprite = candado;
            textoTablero3.color = Color.black;
        }

        if (SingletonJugador.Instance.GetJefesVencidos() >= 4)
        {
            Instantiate(submarino, posicionTablero4.transform.position, Quaternion.Euler(0, 270, 0));
            candadoTablero4.gameObject.SetActive(false);
            textoTablero4.color = Color.white;
        }
        else
        {
            Instantiate(submarinoBloqueado, posicionTablero4.transform.position, Quaternion.Euler(0, 270, 0));
            candadoTablero4.sprite = candado;
            textoTablero4.color = Color.black;
        }

    }
}
