/*
 * Node of the doubly linked ListaBarcos, holding one ship's cells; ListaBarcos matches nodes by
 * their first cell.
 */
using UnityEngine;

public class NodoListaBarcos
{
    public Celda[] arregloCeldas;
    public NodoListaBarcos siguiente;
    public NodoListaBarcos anterior;
    public NodoListaBarcos(Celda[] arregloCeldas)
    {
        this.arregloCeldas = arregloCeldas;
        siguiente = anterior = null;
    }
}
