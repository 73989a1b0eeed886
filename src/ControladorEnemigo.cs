/*
 * Chooses the enemy's shot each turn and hands it to GameManager.TirarACelda. GameManager calls
 * SetCeldaConFuego after an enemy hit and VaciarStack after a ship sinks, so the stack holds hit
 * cells whose neighbours are still being probed. When the stack is empty, or the top cell has no
 * free neighbour, the shot goes to a random free cell on the player's grid.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ControladorEnemigo : MonoBehaviour, IEnemigo
{

    public GameObject terrenoDelJugador;
    private GameManager gameManager;
    public Celda celdaConFuego;
    private Stack<Celda> stackCeldas = new Stack<Celda>();

    void Start()
    {
        gameManager = GetComponent<GameManager>();
    }

    public void MiTurno()
    {
        if (celdaConFuego != null)
        {
            stackCeldas.Push(celdaConFuego);
        }

        Celda celdaATirar;
        if (stackCeldas.Count == 0)
        {
            celdaATirar = ElegirProximaCeldaParaTirar(null);
        }
        else
        {
            celdaATirar = ElegirProximaCeldaParaTirar(stackCeldas.Peek());
        }

        gameManager.TirarACelda(celdaATirar);
        celdaConFuego = null;
    }

    public Celda ElegirProximaCeldaParaTirar(Celda celda)
    {
        if (celda != null && celda.tieneFuego)
        {
            // Neighbours are tried in the order up, down, right, left, and the first one that
            // exists and is not yet occupied is returned.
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
                // Every neighbour is used, so this hit is dropped and this turn falls through to a
                // random shot, even if older hits remain beneath it.
                stackCeldas.Pop();
            }
        }

        // Random.Range with ints excludes the upper bound, so x and y run from 1 to 10. For
        // example, x=3 and y=7 pick row child 6, cell child 2.
        int x = Random.Range(1, 11);
        int y = Random.Range(1, 11);
        Celda nuevaCelda = terrenoDelJugador.transform.GetChild(y-1).gameObject.transform.GetChild(x-1).gameObject.GetComponent<Celda>();

        while (true)
        {
            if (!nuevaCelda.celdaOcupada)
            {
                return nuevaCelda;
            }

            x = Random.Range(1, 11);
            y = Random.Range(1, 11);
            nuevaCelda = terrenoDelJugador.transform.GetChild(y-1).gameObject.transform.GetChild(x-1).gameObject.GetComponent<Celda>();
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
