using UnityEngine;

/// <summary>
/// Doubly linked list of the player's ships, each stored as the array of cells it covers.
/// </summary>
public class ListaBarcos
{
    // aca creo una lista para guardar todos los barcos del jugador en este juego
    public NodoListaBarcos primero; 

    public NodoListaBarcos ultimo;

    /// <summary>
    /// Appends at the end in O(1). When the list is empty, primero and ultimo both point to the new
    /// node.
    /// </summary>
    public void Agregar(Celda[] arregloCeldas)
    {
        NodoListaBarcos nodo = new NodoListaBarcos(arregloCeldas);
        if (primero == null)
        {
            primero = nodo;
            ultimo = nodo;

        }
        else
        {
            ultimo.siguiente = nodo;
            nodo.anterior = ultimo;
            ultimo = nodo;


        }
    }

    /// <summary>
    /// A ship is matched only by its first cell through EsLaMisma, so both arrays must be
    /// non-empty. Only the first match is removed, and nothing happens if there is no match.
    /// </summary>
    public void Remover(Celda[] arregloCeldas)
    {
        NodoListaBarcos actual = primero;
        while (actual != null)
        {
            if (actual.arregloCeldas[0].EsLaMisma(arregloCeldas[0]))
            {
                // The first-node branch also covers a list with a single node, leaving both ends
                // empty of links on the front side.
                if (actual == primero)
                {
                    primero = actual.siguiente;
                    if (actual.siguiente != null)
                    {
                        actual.siguiente.anterior = null;
                    }
                    actual = null;

                }
                else if (actual == ultimo)
                {
                    // Reached only when the node is not the first, so anterior is not null here.
                    ultimo = actual.anterior;
                    ultimo.siguiente = null;
                    actual = null;

                }
                else
                {
                    //la forma de borrar elementos es enlazar el anterior con el siguiente
                    actual.anterior.siguiente = actual.siguiente;
                    actual.siguiente.anterior = actual.anterior;
                    actual = null;

                }
                break;
            }
            else
            {
                //si no, avanza al siguiente nodo
                actual = actual.siguiente;
            }
        }
    }

    /// <summary>
    /// Walks the whole list each call, so the cost is O(n).
    /// </summary>
    public int CantidadDeElementos()
    {
        //este codigo devuelve la cantidad de elementos de la lista
        int cantidad = 0;
        NodoListaBarcos actual = primero;

        while (actual != null)
        {
            cantidad++;
            actual = actual.siguiente;
        }

        return cantidad;
    }
}
