/*
 * Chooses the enemy's shots against the player's 10 by 10 board of Celda cells. A burning cell
 * reported through SetCeldaConFuego is pushed on a stack, and each turn MiTurno aims next to the
 * cell on top of the stack, falling back to a random free cell. Each turn also sends one plane
 * strike to a separately drawn random free cell. Both shots go to the GameManager on the same
 * object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ControladorSegundoJefe : MonoBehaviour, IEnemigo
{
    /// <summary>
    /// Cells that caught fire and still have untried neighbours; the top one is where the next shot
    /// is aimed.
    /// </summary>
    private Stack<Celda> stackCeldas = new Stack<Celda>();
    public GameObject terrenoDelJugador;
    private GameManager gameManager;
    public Celda celdaConFuego;
    // Start is called before the first frame update
    void Start()
    {
        gameManager = GetComponent<GameManager>();
    }

    public void MiTurno()
    {
        // A hit reported since the last turn becomes the newest search centre. celdaConFuego is
        // cleared at the end of the turn, so it is pushed only once.
        if (celdaConFuego != null)
        {
            stackCeldas.Push(celdaConFuego);
        }

        Celda celda;
        if (stackCeldas.Count == 0)
        {
            celda = ElegirProximaCeldaParaTirar(null);
        }
        else
        {
            celda = ElegirProximaCeldaParaTirar(stackCeldas.Peek());
        }

        // The plane target is chosen with null, so it is always a random free cell, whatever the
        // stack holds.
        gameManager.TirarACeldaAviones(ElegirProximaCeldaParaTirar(null));
        gameManager.TirarACelda(celda);
        celdaConFuego = null;

    }

    public Celda ElegirProximaCeldaParaTirar(Celda celda)
    {
        // Neighbours are tried in a fixed order: up, down, right, left. The first that is not
        // celdaOcupada is returned. When all four are taken or missing, the cell (the stack top
        // passed in by MiTurno) is popped and the method falls through to a random pick.
        if (celda != null && celda.tieneFuego)
        {
            if (celda.GetArriba() != null && !celda.GetArriba().celdaOcupada)
            {
                return celda.GetArriba();
            }
            else if (celda.GetAbajo() != null && !celda.GetAbajo().celdaOcupada)
            {
                return celda.GetAbajo();

            }
            else if (celda.GetDerecha() != null && !celda.GetDerecha().celdaOcupada)
            {
                return celda.GetDerecha();

            }
            else if (celda.GetIzquierda() != null && !celda.GetIzquierda().celdaOcupada)
            {
                return celda.GetIzquierda();

            }
            else
            {
                stackCeldas.Pop();
            }
        }

        // Integer Random.Range excludes its upper bound, so X and Y run from 1 to 10 and the child
        // indices are X-1 and Y-1. The loop keeps drawing until it finds a free cell.
        int Y = Random.Range(1, 11);
        int X = Random.Range(1, 11);
        Celda celdaAux = terrenoDelJugador.transform.GetChild(X - 1).gameObject.transform.GetChild(Y - 1).gameObject.GetComponent<Celda>();


        while (true)
        {
            if (!celdaAux.celdaOcupada)
            {
                return celdaAux;
            }
            Y = Random.Range(1, 11);
            X = Random.Range(1, 11);
            celdaAux = terrenoDelJugador.transform.GetChild(X - 1).gameObject.transform.GetChild(Y - 1).gameObject.GetComponent<Celda>();

        }
    }

    public void SetCeldaConFuego(Celda celda)
    {
        celdaConFuego = celda;
    }

    public void VaciarStack()
    {
        stackCeldas.Clear();
    }
}
