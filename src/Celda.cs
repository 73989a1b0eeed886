/*
 * A board cell that finds its four neighbours from the hierarchy. Its name is its 1-based row in
 * its column and its parent's name is the 1-based column on the board, so both must be numbers 1
 * to 10 with siblings ordered to match. Ship placement walks from a cell upward when vertical,
 * rightward otherwise: SePuedeColocar checks the run, then other methods mark, list or clear it.
 */
using UnityEngine;

public class Celda : MonoBehaviour
{
    /// <summary>
    /// Neighbour links filled in Start; each stays null on the matching board edge, and the getters
    /// pass that null on.
    /// </summary>
    [SerializeField]
    private GameObject arriba;
    [SerializeField]
    private GameObject abajo;
    [SerializeField]
    private GameObject izquierda;
    [SerializeField]
    private GameObject derecha;

    private int miNumero;
    private int miColumna;

    public bool celdaUsada = false; //Tiene que estar en public para que el game manager la pueda acceder.
    public bool celdaOcupada = false;

    public bool tieneFuego = false;

    void Start()
    {

        // int.Parse throws for a name that is not a number, so cell and column objects must be
        // named with plain numbers.
        miNumero = int.Parse(name);
        miColumna = int.Parse(transform.parent.gameObject.name);
        GameObject hermanoAnterior;
        GameObject hermanoPosterior;
        GameObject padreAnterior;
        GameObject padrePosterior;

        if (miNumero != 1) //miNumero es el índice del gameObject dentro de su columna.
        {
            // For example, cell 3 in column 4 gets arriba from child index 1 (cell 2), abajo from
            // child index 3 (cell 4), and izquierda and derecha from child index 2 of columns 3
            // and 5.
            hermanoAnterior = transform.parent.GetChild(miNumero - 2).gameObject;   //Obtengo el arriba.
            arriba = hermanoAnterior;
        }
        if (miNumero != 10)
        {
            hermanoPosterior = transform.parent.GetChild(miNumero).gameObject;      //Obtengo el abajo.
            abajo = hermanoPosterior;
        }
        if (miColumna != 1)
        {
            padreAnterior = transform.parent.parent.transform.GetChild(miColumna - 2).gameObject.transform.GetChild(miNumero - 1).gameObject;      //Obtengo la izquierda.
            izquierda = padreAnterior;
        }
        if (miColumna != 10)
        {
            padrePosterior = transform.parent.parent.transform.GetChild(miColumna).gameObject.transform.GetChild(miNumero - 1).gameObject;         //Obtengo la derecha.
            derecha = padrePosterior;
        }
    }
    public Celda GetArriba()
    {
        if (arriba == null) return null;
        return arriba.GetComponent<Celda>();
    }

    public Celda GetAbajo()
    {
        if (abajo == null) return null;
        return abajo.GetComponent<Celda>();
    }

    public Celda GetDerecha()
    {
        if (derecha == null) return null;
        return derecha.GetComponent<Celda>();
    }

    public Celda GetIzquierda()
    {
        if (izquierda == null) return null;
        return izquierda.GetComponent<Celda>();
    }

    /// <summary>
    /// SE PUEDE COLOCAR
    /// </summary>
    public bool SePuedeColocar(int largoDelBarco, bool vertical)
    {
        //Recorro todas las celdas para ver que se pueda poner el barco.
        int counter = 0;
        // Returns true only if largoDelBarco cells from this one, going up or right, all exist and
        // are unused. For example, vertical length 4 from cell 3 visits 3, 2 and 1, then runs off
        // the top and fails, while length 3 passes; length 0 returns true.
        bool esValido = true;
        Celda miCelda = this.GetComponent<Celda>();

        while (esValido && counter < largoDelBarco)
        {
            if (miCelda == null || miCelda.celdaUsada)
            {
                esValido = false;
            }
            else
            {
                if (vertical)
                {
                    miCelda = miCelda.GetArriba();
                }
                else
                {
                    miCelda = miCelda.GetDerecha();
                }
                counter++;
            }
        }

        return esValido;
    }
    /// <summary>
    /// MARCAR CELDAS
    /// </summary>
    public Celda[] MarcarCeldas(int largoDelBarco, bool vertical)
    {
        // Marks and returns the run starting with this cell. It does no bounds check and throws if
        // the run leaves the board, so it must follow a passing SePuedeColocar.
        Celda miCelda = this.GetComponent<Celda>();
        Celda[] celdasDelBarco = new Celda[largoDelBarco];

        for (int i = 0; i < largoDelBarco; i++)
        {
            celdasDelBarco[i] = miCelda;

            miCelda.celdaUsada = true;

            if (vertical)
            {
                miCelda = miCelda.GetArriba();
            }
            else
            {
                miCelda = miCelda.GetDerecha();
            }
        }
        return celdasDelBarco;
    }
    /// <summary>
    /// DESMARCAR CELDAS
    /// </summary>
    public void DesmarcarCeldas(int largoDelBarco, bool vertical)
    {
        // Clears celdaUsada along the run; it needs the length and orientation used when marking
        // and throws the same way off the board.
        Celda miCelda = this.GetComponent<Celda>();

        for (int i = 0; i < largoDelBarco; i++)
        {
            miCelda.celdaUsada = false;

            if (vertical)
            {
                miCelda = miCelda.GetArriba();
            }
            else
            {
                miCelda = miCelda.GetDerecha();
            }
        }
    }
    /// <summary>
    /// ES LA MISMA
    /// </summary>
    public bool EsLaMisma(Celda celda)
    {
        // Compares the names of the cell, its column and the board object, so two cells match only
        // when all three names are equal.
        return this.name.Equals(celda.name) && this.transform.parent.name.Equals(celda.transform.parent.name) && this.transform.parent.parent.name.Equals(celda.transform.parent.parent.name);
    }
    /// <summary>
    /// DEVUELVE UN ARRAY CON TODAS LAS CELDAS DE UN BARCO
    /// </summary>
    public Celda[] GetArregloCeldasDelBarco(int largoDelBarco, bool vertical)
    {
        // Same walk as MarcarCeldas without touching celdaUsada, with the same rule that the run
        // must stay on the board.
        Celda miCelda = this.GetComponent<Celda>();
        Celda[] celdasDelBarco = new Celda[largoDelBarco];

        for (int i = 0; i < largoDelBarco; i++)
        {
            celdasDelBarco[i] = miCelda;

            if (vertical)
            {
                miCelda = miCelda.GetArriba();
            }
            else
            {
                miCelda = miCelda.GetDerecha();
            }
        }
        return celdasDelBarco;
    }
}
