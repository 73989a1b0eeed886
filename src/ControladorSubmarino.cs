/*
 * Picks the enemy's shot in the fourth-boss match, where GameManager enables this controller
 * instead of ControladorEnemigo. It probes around the most recent hit still on the stack, and
 * otherwise aims at a random free cell.
 */
using System.Collections.Generic;
using UnityEngine;

public class ControladorSubmarino : MonoBehaviour, IEnemigo{

    public GameObject terrenoDelJugador;
    private GameManager gameManager;
    public Celda celdaConFuego;
    /// <summary>
    /// Filled through SetCeldaConFuego after hits and emptied by VaciarStack once a ship sinks.
    /// </summary>
    private Stack<Celda> stackCeldas = new Stack<Celda>();

    void Start(){
        gameManager = GetComponent<GameManager>();
    }

    public void MiTurno(){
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

    public Celda ElegirProximaCeldaParaTirar(Celda celda){
        // A cell that is null or has no fire skips straight to the random pick without touching
        // the stack.
        if(celda != null && celda.tieneFuego){
            if(celda.GetArriba() != null && !celda.GetArriba().celdaOcupada){
                return celda.GetArriba();
            }else if(celda.GetAbajo() != null && !celda.GetAbajo().celdaOcupada){
                return celda.GetAbajo();
            }else if(celda.GetDerecha() != null && !celda.GetDerecha().celdaOcupada){
                return celda.GetDerecha();
            }else if(celda.GetIzquierda() != null && !celda.GetIzquierda().celdaOcupada)
            {
                return celda.GetIzquierda();
            }
            else
            {
                // Popped only when all four neighbours are missing or occupied, so a later turn
                // may peek the hit beneath it.
                stackCeldas.Pop();
            }
        }

        int x = Random.Range(1, 11);
        int y = Random.Range(1, 11);
        Celda nuevaCelda = terrenoDelJugador.transform.GetChild(y - 1).gameObject.transform.GetChild(x - 1).gameObject.GetComponent<Celda>();

        // Retries random coordinates until an unoccupied cell turns up.
        while (true)
        {
            if (!nuevaCelda.celdaOcupada)
            {
                return nuevaCelda;
            }

            x = Random.Range(1, 11);
            y = Random.Range(1, 11);
            nuevaCelda = terrenoDelJugador.transform.GetChild(y - 1).gameObject.transform.GetChild(x - 1).gameObject.GetComponent<Celda>();
        }
    }

    public void SetCeldaConFuego(Celda celda){
        celdaConFuego = celda;
    }

    public void VaciarStack(){
        stackCeldas.Clear();
    }




}
