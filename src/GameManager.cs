using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

/// <summary>
/// Runs a match: sets up the enemy fleet, alternates turns in a coroutine, resolves hits and
/// sinkings, and pays out money at the end.
/// </summary>
public class GameManager : MonoBehaviour
{

    public ListaBarcos barcosDelJugador = new ListaBarcos();
    public ListaBarcos barcosDelEnemigo = new ListaBarcos();
    private int barcosVivosJugador;
    private int barcosVivosEnemigo;
    public GameObject cruz;
    public GameObject canvasJuegoTerminado;
    public GameObject terrenoDelEnemigo;
    public GameObject splashAgua;

    private ControladorJugador controladorJugador;
    private IEnemigo controladorEnemigo;

    public int[] largoBarcosEnemigos;

    /// <summary>
    /// The field starts at its default value, Jugador, so the player always shoots first.
    /// </summary>
    enum Turno {Jugador, Enemigo}

    private bool balaDestruida = false;
    private bool celdaEnemigoFuego = false;
    private bool bombardeoTerminado = false;
    private bool sumarJefe = false;

    private LanzadorBalas lanzadorBalas;
    private bool sigueJuego = true;
    private bool portaavionesVivo = true;
    private AudioSource audioSource;
    public AudioClip sonidoAgua;

    private Celda celdaALaQueTiraron;
    private Celda celdaATirarAviones;

    public TextMeshProUGUI textoPlataBase;
    public TextMeshProUGUI textoPlataBonus;
    public TextMeshProUGUI textoTotal;

    private Turno turno;

    public void EmpezarJuego()
    {
        bool esSegundoJefe = false;
        bool esCuartoJefe = false;
        GetComponent<ControladorEnemigo>().enabled = true;
        GetComponent<ControladorJugador>().enabled = true;
        lanzadorBalas = GameObject.Find("Lanzador balas").GetComponent<LanzadorBalas>();

        controladorEnemigo = GetComponent<ControladorEnemigo>();

        controladorJugador = GetComponent<ControladorJugador>();

        // With 0 wins or an odd win count a normal fleet is placed; after an even, non-zero number
        // of wins the round is a boss round. For example, after 2 wins the next match is a boss.
        if (SingletonJugador.Instance.GetPartidasGanadasJugador() % 2 != 0 || SingletonJugador.Instance.GetPartidasGanadasJugador() == 0)
        {
            barcosDelEnemigo = GetComponent<ColocarBarcos>().ColocarBarcosInicialesEnemigo(0);
        }
        else
        {
            sumarJefe = true;
            // The boss fleet argument is bosses beaten plus one, so the first boss is 1, the
            // second 2, and so on.
            barcosDelEnemigo = GetComponent<ColocarBarcos>().ColocarBarcosInicialesEnemigo(SingletonJugador.Instance.GetJefesVencidos() + 1);
            
            // Only the second and fourth bosses change the opponent's behaviour; every other boss
            // uses the normal loop with the normal controller.
            if (SingletonJugador.Instance.GetJefesVencidos() == 1)
            {
                GetComponent<ControladorEnemigo>().enabled = false;
                GetComponent<ControladorSegundoJefe>().enabled = true;
                controladorEnemigo = GetComponent<ControladorSegundoJefe>();
                esSegundoJefe = true;
            }else if(SingletonJugador.Instance.GetJefesVencidos() == 3)
            {
                GetComponent<ControladorEnemigo>().enabled = false;
                GetComponent<ControladorSubmarino>().enabled = true;
                controladorEnemigo = GetComponent<ControladorSubmarino>();
                esCuartoJefe = true;
            }
            //Setean el controlador enemigo al correspondiente

        }

        GetComponent<ColocarBarcos>().enabled = false;

        // Moves the enemy board to its play position once ships are placed.
        terrenoDelEnemigo.transform.position = new Vector3(1350, 0, 0);
        audioSource = GameObject.Find("Sonido").GetComponent<AudioSource>();
        controladorJugador.MiTurno();
        // Living ship counts are taken from the list sizes here and only go down when a ship
        // sinks.
        barcosVivosJugador = barcosDelJugador.CantidadDeElementos();
        barcosVivosEnemigo = barcosDelEnemigo.CantidadDeElementos();
        GetComponent<CanvasEnemigosVivos>().enabled = true;
        if (esSegundoJefe)
        {
            StartCoroutine(JuegoSegundoJefe());
        }else if (esCuartoJefe)
        {
            StartCoroutine(CuartoJefe());
        }
        else
        {
            StartCoroutine(Juego());
        }
    }

    /// <summary>
    /// Normal match loop: each pass waits for the current side to pick a cell, fires, resolves the
    /// result, then hands the turn over.
    /// </summary>
    IEnumerator Juego()
    {
        while (sigueJuego)
        {
            //Espera a que el jugador tire a una celda
            yield return new WaitUntil(() => celdaALaQueTiraron != null);

            if (turno.Equals(Turno.Enemigo))
            {
                // Enemy shots pass no source ship; player shots pass one of their own living ships
                // to fire from.
                lanzadorBalas.LanzarBalas(celdaALaQueTiraron.gameObject, null);
            }
            else
            {
                //Hace mirilla roja y lanza la bala a la celda seleccionada
                lanzadorBalas.LanzarBalas(celdaALaQueTiraron.gameObject, ElegirBarcoParaDisparar());
            }

            //Espera a que la bala halla sido destruida
            yield return new WaitUntil(() => balaDestruida);
            // Reset before the next shot so the wait above does not pass straight away on the next
            // turn.
            balaDestruida = false;

            //Checkea si le ha tirado a un barco
            if (celdaALaQueTiraron.celdaUsada)
            {

                //Prende las celdas del barco impactado en fuego
                PrenderFuegoEnCelda(celdaALaQueTiraron);
                // Marked occupied so neither side can target this cell again; tieneFuego is what
                // the sink check counts.
                celdaALaQueTiraron.celdaOcupada = true;
                celdaALaQueTiraron.tieneFuego = true;

                //Checkea si el barco ha sido hundido
                GameObject barcoHundido = VerificarBarcoHundido(celdaALaQueTiraron);

                //Si tiro el enemigo vuelve a tirar
                if (turno.Equals(Turno.Enemigo))
                {
                    // Noted so that, when the turn changes, this cell is handed to the computer to
                    // hunt around.
                    celdaEnemigoFuego = true;
                }

                if(barcoHundido != null)
                {
                    //Explosion del barco hundido y espera que termine
                    barcoHundido.GetComponent<IManejadorFuegos>().Explosion();
                    yield return new WaitForSeconds(5);

                    //Chequea de quien era el barco para restar uno a los barcos vivos del juego
                    if (celdaALaQueTiraron.transform.parent.transform.parent.name.Contains("jugador"))
                    {
                        barcosVivosJugador -= 1;
                    }
                    else
                    {
                        barcosVivosEnemigo -= 1;
                    }

                    //Si aun quedan barcos vivos toda la ejecucion es igual,
                    //pero si se hundio el ultimo barco el juego termina
                    if (barcosVivosEnemigo == 0 || barcosVivosJugador == 0)
                    {
                        // Base payout is 7 for a boss, 4 for a normal win and 1 for a loss; the
                        // ship bonus is added in TerminarJuego.
                        if (barcosVivosEnemigo == 0)
                        {
                            SingletonJugador.Instance.SumarPartidaGanada();
                            if (sumarJefe)
                            {
                                SingletonJugador.Instance.SumarJefeVencido();
                                TerminarJuego(7);
                            }
                            else
                            {
                                TerminarJuego(4);
                            }
                        }
                        else
                        {
                            TerminarJuego(1);
                        }
                        sigueJuego = false;
                        // Leaving the loop here skips the turn change, so neither side is asked to
                        // shoot again.
                        break;
                    }
                    else
                    {
                        // Once a ship has sunk there is nothing left around it to hunt, so the
                        // stack and the pending hit are cleared.
                        if (turno.Equals(Turno.Enemigo))
                        {
                            controladorEnemigo.VaciarStack();
                            celdaEnemigoFuego = false;
                        }
                    }
                }

            }
            else
            {
                // A miss: splash above the cell, then after a second a cross below it marks the
                // shot.
                Vector3 posicion = new Vector3(celdaALaQueTiraron.gameObject.transform.position.x, 20, celdaALaQueTiraron.gameObject.transform.position.z);
                GameObject splashInstantiated = Instantiate(splashAgua, posicion, Quaternion.identity);
                audioSource.PlayOneShot(sonidoAgua);
                yield return new WaitForSeconds(1);
                posicion = new Vector3(celdaALaQueTiraron.gameObject.transform.position.x, -20, celdaALaQueTiraron.gameObject.transform.position.z);
                Instantiate(cruz, posicion, Quaternion.Euler(new Vector3(0, -45, 0)));
                Destroy(splashInstantiated);
                celdaALaQueTiraron.celdaOcupada = true;
            }

            //Cambia de turno
            if (turno.Equals(Turno.Enemigo))
            {
                // Must come before celdaALaQueTiraron is set to null below, or the hunt would get
                // no cell.
                if (celdaEnemigoFuego)
                {
                    controladorEnemigo.SetCeldaConFuego(celdaALaQueTiraron);
                    celdaEnemigoFuego = false;
                }

                turno = Turno.Jugador;
                // Clearing the target makes the next pass wait until the new side chooses a cell.
                celdaALaQueTiraron = null;
                controladorJugador.MiTurno();
            }
            else
            {
                turno = Turno.Enemigo;
                celdaALaQueTiraron = null;
                controladorEnemigo.MiTurno();
            }
        }
    }

    /// <summary>
    /// Second boss loop: on its turn the computer fires one shot and, while the carrier survives,
    /// also an air raid at a second cell.
    /// </summary>
    IEnumerator JuegoSegundoJefe()
    {
        while (sigueJuego)
        {
            if (turno.Equals(Turno.Enemigo))
            {
                //Espera a que el jugador tire a una celda
                yield return new WaitUntil(() => celdaALaQueTiraron != null);
            
                //Hace mirilla roja y lanza la bala a la celda seleccionada
                lanzadorBalas.LanzarBalas(celdaALaQueTiraron.gameObject, null);

                //Espera a que la bala halla sido destruida
                yield return new WaitUntil(() => balaDestruida);
            
                //Checkea si le ha tirado a un barco
                if (celdaALaQueTiraron.celdaUsada)
                {
                    //Prende las celdas del barco impactado en fuego
                    PrenderFuegoEnCelda(celdaALaQueTiraron);
                    celdaALaQueTiraron.celdaOcupada = true;
                    celdaALaQueTiraron.tieneFuego = true;

                    //Checkea si el barco ha sido hundido
                    GameObject barcoHundido = VerificarBarcoHundido(celdaALaQueTiraron);

                    // Set even when this shot sinks a ship; the sinking branch clears it again.
                    celdaEnemigoFuego = true;

                    if (barcoHundido != null)
                    {
                        //Explosion del barco hundido y espera que termine
                        barcoHundido.GetComponent<IManejadorFuegos>().Explosion();
                        yield return new WaitForSeconds(5);

                        // Only the player's ships can be hit on the enemy turn, so there is no
                        // owner check here.
                        barcosVivosJugador -= 1;

                        //Si aun quedan barcos vivos toda la ejecucion es igual,
                        //pero si se hundio el ultimo barco el juego termina
                        if (barcosVivosJugador == 0)
                        {
                            sigueJuego = false;
                            TerminarJuego(1);
                            break;
                        }
                        else
                        {
                            if (turno.Equals(Turno.Enemigo))
                            {
                                controladorEnemigo.VaciarStack();
                                celdaEnemigoFuego = false;
                            }
                        }
                    }

                }
                else
                {
                    Vector3 posicion = new Vector3(celdaALaQueTiraron.gameObject.transform.position.x, 20, celdaALaQueTiraron.gameObject.transform.position.z);
                    GameObject splashInstantiated = Instantiate(splashAgua, posicion, Quaternion.identity);
                    audioSource.PlayOneShot(sonidoAgua);
                    yield return new WaitForSeconds(1);
                    posicion = new Vector3(celdaALaQueTiraron.gameObject.transform.position.x, -20, celdaALaQueTiraron.gameObject.transform.position.z);
                    Instantiate(cruz, posicion, Quaternion.Euler(new Vector3(0, -45, 0)));
                    Destroy(splashInstantiated);
                    celdaALaQueTiraron.celdaOcupada = true;
                }

                // The raid needs a target already set through TirarACeldaAviones, which happens
                // during the enemy's turn.
                if (portaavionesVivo)
                {
                    //Hace un bombardeo con aviones
                    lanzadorBalas.BombardearConAviones(celdaATirarAviones.gameObject);

                    //Espera a que el bombardeo termine
                    yield return new WaitUntil(() => bombardeoTerminado);

                    //Chequea si le ha tirado a un barco
                    if (celdaATirarAviones.celdaUsada)
                    {
                        //Prende las celdas del barco impactado en fuego
                        PrenderFuegoEnCelda(celdaATirarAviones);
                        celdaATirarAviones.celdaOcupada = true;
                        celdaATirarAviones.tieneFuego = true;

                        
                        //Checkea si el barco ha sido hundido
                        GameObject barcoHundido = VerificarBarcoHundido(celdaATirarAviones);

                        celdaEnemigoFuego = true;

                        if (barcoHundido != null)
                        {
                            //Explosion del barco hundido y espera que termine
                            barcoHundido.GetComponent<IManejadorFuegos>().Explosion();
                            yield return new WaitForSeconds(5);

                            barcosVivosJugador -= 1;

                            //Si aun quedan barcos vivos toda la ejecucion es igual,
                            //pero si se hundio el ultimo barco el juego termina
                            if (barcosVivosJugador == 0)
                            {
                                sigueJuego = false;
                                TerminarJuego(1);
                                break;
                            }
                            else
                            {
                                if (turno.Equals(Turno.Enemigo))
                                {
                                    controladorEnemigo.VaciarStack();
                                    celdaEnemigoFuego = false;
                                }
                            }
                        }

                    }
                    else
                    {
                        //Instanciar splash del agua
                        Vector3 posicion = new Vector3(celdaATirarAviones.gameObject.transform.position.x, 20, celdaATirarAviones.gameObject.transform.position.z);
                        GameObject splashInstantiated = Instantiate(splashAgua, posicion, Quaternion.identity);
                        audioSource.PlayOneShot(sonidoAgua);
                        yield return new WaitForSeconds(1);
                        posicion = new Vector3(celdaATirarAviones.gameObject.transform.position.x, -20, celdaATirarAviones.gameObject.transform.position.z);
                        Instantiate(cruz, posicion, Quaternion.Euler(new Vector3(0, -45, 0)));
                        Destroy(splashInstantiated);
                        celdaATirarAviones.celdaOcupada = true;
                    }
                }
            }
            else
            {
                //Espera a que el jugador tire a una celda
                yield return new WaitUntil(() => celdaALaQueTiraron != null);

                //Hace mirilla roja y lanza la bala a la celda seleccionada
                lanzadorBalas.LanzarBalas(celdaALaQueTiraron.gameObject, ElegirBarcoParaDisparar());

                //Espera a que la bala halla sido destruida
                yield return new WaitUntil(() => balaDestruida);

                //Checkea si le ha tirado a un barco
                if (celdaALaQueTiraron.celdaUsada)
                {

                    //Prende las celdas del barco impactado en fuego
                    PrenderFuegoEnCelda(celdaALaQueTiraron);
                    celdaALaQueTiraron.celdaOcupada = true;
                    celdaALaQueTiraron.tieneFuego = true;

                    //Checkea si el barco ha sido hundido
                    GameObject barcoHundido = VerificarBarcoHundido(celdaALaQueTiraron);

                    if (barcoHundido != null)
                    {
                        // The raids stop once a ship whose name contains "Portaaviones" is sunk.
                        if (barcoHundido.name.Contains("Portaaviones"))
                        {
                            portaavionesVivo = false;
                        }
                        //Explosion del barco hundido y espera que termine
                        barcoHundido.GetComponent<IManejadorFuegos>().Explosion();
                        yield return new WaitForSeconds(5);

                        barcosVivosEnemigo -= 1;

                        //Si aun quedan barcos vivos toda la ejecucion es igual,
                        //pero si se hundio el ultimo barco el juego termina
                        if (barcosVivosEnemigo == 0)
                        {
                            if (barcosVivosEnemigo == 0)
                            {
                                SingletonJugador.Instance.SumarJefeVencido();
                                SingletonJugador.Instance.SumarPartidaGanada();
                            }
                            sigueJuego = false;
                            TerminarJuego(7);
                            break;
                        }
                    }

                }
                else
                {
                    Vector3 posicion = new Vector3(celdaALaQueTiraron.gameObject.transform.position.x, 20, celdaALaQueTiraron.gameObject.transform.position.z);
                    GameObject splashInstantiated = Instantiate(splashAgua, posicion, Quaternion.identity);
                    audioSource.PlayOneShot(sonidoAgua);
                    yield return new WaitForSeconds(1);
                    posicion = new Vector3(celdaALaQueTiraron.gameObject.transform.position.x, -20, celdaALaQueTiraron.gameObject.transform.position.z);
                    Instantiate(cruz, posicion, Quaternion.Euler(new Vector3(0, -45, 0)));
                    Destroy(splashInstantiated);
                    celdaALaQueTiraron.celdaOcupada = true;
                }
            }

            // Both flags are reset together at the end of the pass, since the enemy turn may have
            // waited on both.
            balaDestruida = false;
            bombardeoTerminado = false;

            //Cambia de turno
            if (turno.Equals(Turno.Enemigo))
            {
                if (celdaEnemigoFuego)
                {
                    // If only the air raid hit, the hunt still gets the cannon's target cell, not
                    // the raid's cell.
                    controladorEnemigo.SetCeldaConFuego(celdaALaQueTiraron);
                    celdaEnemigoFuego = false;
                }

                turno = Turno.Jugador;
                celdaALaQueTiraron = null;
                // Cleared every turn so the next raid must get a fresh target.
                celdaATirarAviones = null;
                controladorJugador.MiTurno();
            }
            else
            {
                turno = Turno.Enemigo;
                celdaALaQueTiraron = null;
                celdaATirarAviones = null;
                controladorEnemigo.MiTurno();
            }
        }
    }

    /// <summary>
    /// Fourth boss loop: the computer's shots use invisible bullets, and its hits show only a
    /// splash, with no sound, before the fire.
    /// </summary>
    IEnumerator CuartoJefe()
    {
        while (sigueJuego)
        {
            //Espera a que el jugador tire a una celda
            yield return new WaitUntil(() => celdaALaQueTiraron != null);

            //Hace mirilla roja y lanza la bala a la celda seleccionada
            if (turno.Equals(Turno.Enemigo))
            {
                lanzadorBalas.LanzarBalasInvisibles(celdaALaQueTiraron.gameObject);
            }
            else
            {
                lanzadorBalas.LanzarBalas(celdaALaQueTiraron.gameObject, ElegirBarcoParaDisparar());
            }
            

            //Espera a que la bala halla sido destruida
            yield return new WaitUntil(() => balaDestruida);
            balaDestruida = false;

            //Checkea si le ha tirado a un barco
            if (celdaALaQueTiraron.celdaUsada)
            {

                // This splash is shown even though the shot hit, so the player first sees what
                // looks like a miss.
                if (turno.Equals(Turno.Enemigo))
                {
                    Vector3 posicion = new Vector3(celdaALaQueTiraron.gameObject.transform.position.x, 20, celdaALaQueTiraron.gameObject.transform.position.z);
                    GameObject splashInstantiated = Instantiate(splashAgua, posicion, Quaternion.identity);
                    yield return new WaitForSeconds(1);
                    Destroy(splashInstantiated);
                    celdaEnemigoFuego = true;
                }

                //Prende las celdas del barco impactado en fuego
                PrenderFuegoEnCelda(celdaALaQueTiraron);
                celdaALaQueTiraron.celdaOcupada = true;
                celdaALaQueTiraron.tieneFuego = true;

                //Checkea si el barco ha sido hundido
                GameObject barcoHundido = VerificarBarcoHundido(celdaALaQueTiraron);

                if (barcoHundido != null)
                {
                    //Explosion del barco hundido y espera que termine
                    barcoHundido.GetComponent<IManejadorFuegos>().Explosion();
                    yield return new WaitForSeconds(5);

                    //Chequea de quien era el barco para restar uno a los barcos vivos del juego
                    if (celdaALaQueTiraron.transform.parent.transform.parent.name.Contains("jugador"))
                    {
                        barcosVivosJugador -= 1;
                    }
                    else
                    {
                        barcosVivosEnemigo -= 1;
                    }

                    //Si aun quedan barcos vivos toda la ejecucion es igual,
                    //pero si se hundio el ultimo barco el juego termina
                    if (barcosVivosEnemigo == 0 || barcosVivosJugador == 0)
                    {
                        if (barcosVivosEnemigo == 0)
                        {
                            SingletonJugador.Instance.SumarJefeVencido();
                            SingletonJugador.Instance.SumarPartidaGanada();
                            TerminarJuego(7);
                        }
                        else
                        {
                            TerminarJuego(1);
                        }
                        sigueJuego = false;
                        break;
                    }
                    else
                    {
                        if (turno.Equals(Turno.Enemigo))
                        {
                            controladorEnemigo.VaciarStack();
                            celdaEnemigoFuego = false;
                        }
                    }
                }

            }
            else
            {
                Vector3 posicion = new Vector3(celdaALaQueTiraron.gameObject.transform.position.x, 20, celdaALaQueTiraron.gameObject.transform.position.z);
                GameObject splashInstantiated = Instantiate(splashAgua, posicion, Quaternion.identity);
                audioSource.PlayOneShot(sonidoAgua);
                yield return new WaitForSeconds(1);
                posicion = new Vector3(celdaALaQueTiraron.gameObject.transform.position.x, -20, celdaALaQueTiraron.gameObject.transform.position.z);
                Instantiate(cruz, posicion, Quaternion.Euler(new Vector3(0, -45, 0)));
                Destroy(splashInstantiated);
                celdaALaQueTiraron.celdaOcupada = true;
            }

            //Cambia de turno
            if (turno.Equals(Turno.Enemigo))
            {
                if (celdaEnemigoFuego)
                {
                    controladorEnemigo.SetCeldaConFuego(celdaALaQueTiraron);
                    celdaEnemigoFuego = false;
                }

                turno = Turno.Jugador;
                celdaALaQueTiraron = null;
                controladorJugador.MiTurno();
            }
            else
            {
                turno = Turno.Enemigo;
                celdaALaQueTiraron = null;
                controladorEnemigo.MiTurno();
            }
        }
    }

    /// <summary>
    /// Setting a cell is what lets the waiting match loop continue; both the player and the
    /// computer call this.
    /// </summary>
    public void TirarACelda(Celda celda)
    {
        celdaALaQueTiraron = celda;
    }

    public void TirarACeldaAviones(Celda celda)
    {
        celdaATirarAviones = celda;
    }

    /// <summary>
    /// Returns the ship object when every cell of the ship holding this cell is on fire, otherwise
    /// null.
    /// </summary>
    private GameObject VerificarBarcoHundido(Celda celda)
    {
        ListaBarcos lista;

        //Se fija de quien es el barco para saber en que lista buscar el barco impactado
        if (celda.transform.parent.transform.parent.name.Contains("jugador"))
        {
            lista = barcosDelJugador;
        }
        else
        {
            lista = barcosDelEnemigo;
        }

        // Stays null if the cell belongs to no ship in the list, and the loop below would then
        // throw.
        Celda[] arregloCeldas = null;

        //Recorre la lista buscando la celda impactada
        for (NodoListaBarcos actual = lista.primero; actual != null; actual = actual.siguiente)
        {
            foreach (Celda celdaAComparar in actual.arregloCeldas)
            {
                if (celdaAComparar.EsLaMisma(celda))
                {
                    arregloCeldas = actual.arregloCeldas;
                    break;
                }
            }
            if (arregloCeldas != null)
            {
                break;
            }
        } 

        GameObject barcoHundido = null;
        int fuegos = 0;

        //Checkea si todas las celdas donde estaba el barco estan en fuego
        foreach (Celda celdaActual in arregloCeldas)
        {
            if (celdaActual.tieneFuego)
            {
                fuegos += 1;
            }
        }

        //Si todas estan en fuego el barco ha sido hundido, y devuelve el barco
        if(fuegos == arregloCeldas.Length)
        {
            // The ship model is the first child of the ship's first cell.
            barcoHundido = arregloCeldas[0].transform.GetChild(0).gameObject;
        }

        return barcoHundido;
    }

    /// <summary>
    /// Finds which ship holds the cell and tells its fire handler which part to light, counting
    /// from 1.
    /// </summary>
    private void PrenderFuegoEnCelda(Celda celda)
    {
        int fuego_a_activar = -1;
        ListaBarcos lista;

        //Se fija a que lista pertenece el barco impactado
        if (celda.transform.parent.transform.parent.name.Contains("jugador"))
        {
            lista = barcosDelJugador;
        }
        else
        {
            lista = barcosDelEnemigo;
        }

        //Busca la celda con la que hizo impacto en la lista de barcos
        for (NodoListaBarcos actual = lista.primero; actual != null; actual = actual.siguiente)
        {
            for (int i = 0; i < actual.arregloCeldas.Length; i++)
            {
                if (actual.arregloCeldas[i].EsLaMisma(celda))
                {
                    // Index plus one, so the ship's first cell lights fire 1.
                    fuego_a_activar = i + 1;
                    break;
                }
            }

            if (fuego_a_activar != -1)
            {
                //Si encontro la celda llama a que prenda el fuego en todo el barco
                actual.arregloCeldas[0].transform.GetChild(0).GetComponent<IManejadorFuegos>().PrenderFuego(fuego_a_activar);
                break;
            }

        }
    }

    public void BalaDestruida()
    {
        balaDestruida = true;
    }

    public void BombardeoTerminado()
    {
        bombardeoTerminado = true;
    }

    /// <summary>
    /// Picks one of the player's living ships at random to be the source of the player's shot.
    /// </summary>
    private GameObject ElegirBarcoParaDisparar()
    {
        // Values 0..4 assume five ships in the list; with fewer, some picks never match and are
        // drawn again.
        int barcoEscogido = Random.Range(0, 5); //Aca se elije un numero para escoger el barco

        //Declaro las variables para usarlas
        int i = 0;
        GameObject barco = null;
        bool esBarcoValido = false;

        //Avanzar por la lista hasta encontrar el barco escogido y preguntar si cumple las condiciones
        while (!esBarcoValido)
        {
            // Every pass scans from the head, counting with i, until reaching the drawn position;
            // a sunk ship there means another draw.
            for (NodoListaBarcos actual = barcosDelJugador.primero; actual != null; actual = actual.siguiente)
            {
                if (i == barcoEscogido && VerificarBarcoHundido(actual.arregloCeldas[0]) == null) //Chequea si el barco esta hundido
                {
                    barco = actual.arregloCeldas[0].gameObject.transform.GetChild(0).gameObject;
                    esBarcoValido = true;
                    break;
                }
                i += 1;
            }

            barcoEscogido = Random.Range(0, 5);
            i = 0;
        }

        return barco; 
    }

    /// <summary>
    /// Shows and pays the base amount plus a bonus for surviving ships, then saves. For example, a
    /// normal win with 3 ships left pays 4 + 2 = 6.
    /// </summary>
    private void TerminarJuego(int plataBase)
    {
        textoPlataBase.text = "$" + plataBase.ToString();
        int plataBonus;
        if(barcosVivosJugador >= 4)
        {
            plataBonus = 3;
        }else if(barcosVivosJugador >= 2)
        {
            plataBonus = 2;
        }else if (barcosVivosJugador >= 1)
        {
            plataBonus = 1;
        }else
        {
            plataBonus = 0;
        }
        // The money is added before saving, so the saved game includes this match's payout.
        SingletonJugador.Instance.SumarPlata(plataBase);
        SingletonJugador.Instance.SumarPlata(plataBonus);
        textoPlataBonus.text = "$" + plataBonus.ToString();
        textoTotal.text = "$" + (plataBase + plataBonus).ToString();
        canvasJuegoTerminado.SetActive(true);
        SingletonJugador.Instance.GuardarPartida();
    }


}
