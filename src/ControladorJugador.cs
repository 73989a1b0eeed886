/*
 * Turns a left click on a free enemy cell into the player's shot, but only during the player's
 * turn and while the settings canvas is hidden. The cursor is green while waiting for the click
 * and red once the shot is made.
 */
using UnityEngine;

public class ControladorJugador : MonoBehaviour
{

    private bool miTurno = false;
    private GameManager gameManager;
    public Texture2D cursorRojo;
    public Texture2D cursorVerde;
    private Vector2 cursorHotspot;

    public GameObject canvasSettings;

    void Start()
    {
        gameManager = GetComponent<GameManager>();
        cursorHotspot = new Vector2(cursorVerde.width / 2, cursorVerde.height / 2);
        Cursor.SetCursor(cursorVerde, cursorHotspot, CursorMode.Auto);
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0) && miTurno && !canvasSettings.activeSelf)
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;

            if (Physics.Raycast(ray, out hit))
            {
                if (hit.transform.tag.Equals("enemigo") && !hit.transform.GetComponent<Celda>().celdaOcupada)
                {
                    // Cleared before the cell is handed over, so further clicks are ignored until
                    // GameManager calls MiTurno again.
                    miTurno = false;
                    gameManager.TirarACelda(hit.transform.GetComponent<Celda>());
                    Cursor.SetCursor(cursorRojo, cursorHotspot, CursorMode.Auto);
                }
            }
        }   
    }

    public void MiTurno()
    {
        miTurno = true;
        Cursor.SetCursor(cursorVerde, cursorHotspot, CursorMode.Auto);
    }

}
