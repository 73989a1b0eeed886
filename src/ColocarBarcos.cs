/*
 * Runs the ship-placement phase of a grid battle game on two 10×10 boards built as rows of Celda
 * cells. In the player's phase, buttons pick one of five ships; Update then shows a green or red
 * preview over the hovered cell and places the ship on click. The per-slot arrays barcoPuesto,
 * celdasPadres and barcoVertical record each placed ship so a remove button, the reset or a random
 * re-layout can undo it exactly. Each placement or removal is mirrored into the GameManager's
 * barcosDelJugador list. The enemy layout is built separately by ColocarBarcosInicialesEnemigo,
 * which picks a random or boss configuration and returns the enemy's ListaBarcos.
 */
using UnityEngine;
using UnityEngine.UI;
public class ColocarBarcos : MonoBehaviour
{
	/// <summary>
	/// Length in cells of the selected ship; each ModoPoner method sets it together with
	/// barcoSeleccionado.
	/// </summary>
	private int largoDelBarco;
	/// <summary>
	/// Slot of the selected ship: 0 acorazado, 1 corbeta, 2 crucero, 3 destructor, 4 fragata. The
	/// value -1 means none has been chosen yet, and Update then neither previews nor places.
	/// </summary>
	private int barcoSeleccionado = -1;
	private bool vertical = true;
	private bool barcoIndicadorEstaVertical = true;
	/// <summary>
	/// Per slot, whether that ship is on the board; DesaparecerBoton enables the finish button only
	/// once all five are true.
	/// </summary>
	private bool[] barcoPuesto = new bool[5];
	private GameObject[] indicadoresVerdesBarcos = new GameObject[5];
	private GameObject[] indicadoresRojosBarcos = new GameObject[5];
	private GameObject[] barcosDelJugador = new GameObject[5];
	/// <summary>
	/// Set when the hovered cell or the orientation changes, so that Update spawns one new preview
	/// and then clears the flag rather than spawning one every frame.
	/// </summary>
	private bool indicadorFlag = true;
	/// <summary>
	/// Cleared after a ship is placed so no preview shows until a ModoPoner method is called again.
	/// </summary>
	private bool mostrarIndicadorBarco = true;
	[Header("Barcos")]
	public GameObject[] barcos;
	[Header("Botones")]
	public Button botonAcorazado;
	public Button botonCrucero;
	public Button botonFragata;
	public Button botonCorbeta;
	public Button botonDestructor;
	public Button botonOrientacion;
	public Button botonTerminarPosicionamiento;
	public Button botonColocarAleatorio;
	public Button botonSacarAcorazado;
	public Button botonSacarCrucero;
	public Button botonSacarFragata;
	public Button botonSacarCorbeta;
	public Button botonSacarDestructor;
	[Header("Canvas del jugador")]
	public GameObject canvasPonerBarcos;
	[Header("Terrenos")]
	public GameObject terrenoDelEnemigo;
	public GameObject terrenoDelJugador;
	GameManager gameManager;
	Celda celdaIndicador;
	/// <summary>
	/// Cell each placed ship was parented to; the removal code uses it to find the ship as the
	/// cell's first child and to unmark its cells.
	/// </summary>
	private Celda[] celdasPadres = new Celda[5];
	/// <summary>
	/// Orientation each ship was placed with, needed to recompute the same cells on removal.
	/// </summary>
	private bool[] barcoVertical = new bool[5];
	GameObject barcoIndicador;
	/// <summary>
	/// Copies the player's five ship prefabs and their green and red preview prefabs from
	/// SingletonJugador, then wires every button to its handler.
	/// </summary>
	void Start()
	{
		for (int i = 0; i < 5; i++)
		{
			barcoVertical[i] = false;
			barcosDelJugador[i] = SingletonJugador.Instance.GetBarcosDelJugador()[i];
			indicadoresVerdesBarcos[i] = SingletonJugador.Instance.GetIndicadoresVerdes()[i];
			indicadoresRojosBarcos[i] = SingletonJugador.Instance.GetIndicadoresRojos()[i];
		}
		gameManager = GetComponent<GameManager>();
		botonAcorazado.onClick.AddListener(ModoPonerAcorazado);
		botonCrucero.onClick.AddListener(ModoPonerCrucero);
		botonFragata.onClick.AddListener(ModoPonerFragata);
		botonCorbeta.onClick.AddListener(ModoPonerCorbeta);
		botonDestructor.onClick.AddListener(ModoPonerDestructor);
		botonOrientacion.onClick.AddListener(CambiarOrientacion);
		botonTerminarPosicionamiento.onClick.AddListener(TerminarPosicionamiento);
		botonColocarAleatorio.onClick.AddListener(ColocarAleatorio);
		botonSacarAcorazado.onClick.AddListener(SacarAcorazado);
		botonSacarCrucero.onClick.AddListener(SacarCrucero);
		botonSacarCorbeta.onClick.AddListener(SacarCorbeta);
		botonSacarDestructor.onClick.AddListener(SacarDestructor);
		botonSacarFragata.onClick.AddListener(SacarFragata);
	}
	/// <summary>
	/// Each frame handles orientation by scroll, the hover preview and placement by left click on
	/// the cell under the mouse.
	/// </summary>
	void Update()
	{
		// Any scroll movement, up or down, flips the orientation once per frame in which it
		// occurs.
		if (Input.mouseScrollDelta.y > 0 || Input.mouseScrollDelta.y < 0)
		{
			CambiarOrientacion();
		}
		// The ray is cast with no layer mask, so every hit object is expected to carry a Celda
		// component.
		if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out RaycastHit hit, Mathf.Infinity))
		{
			Celda celdaActual = hit.transform.gameObject.GetComponent<Celda>();
			// A new cell under the mouse, or an orientation changed since the preview was built,
			// discards the old preview and requests a new one.
			if (celdaIndicador == null || !celdaActual.EsLaMisma(celdaIndicador) || barcoIndicadorEstaVertical != vertical)
			{
				Destroy(barcoIndicador);
				celdaIndicador = celdaActual;
				indicadorFlag = true;
			}
			if (mostrarIndicadorBarco)
			{
				if (celdaActual.EsLaMisma(celdaIndicador))
				{
					// The preview sits 40 units above the cell and faces 0° when vertical or 90°
					// about Y when horizontal. It is green if SePuedeColocar accepts the current
					// length and orientation, and red otherwise.
					if (indicadorFlag && barcoSeleccionado != -1)
					{
						Quaternion rotacionIndicador;
						if (vertical)
						{
							rotacionIndicador = Quaternion.Euler(new Vector3(0, 0, 0));

						}
						else
						{
							rotacionIndicador = Quaternion.Euler(new Vector3(0, 90, 0));
						}
						indicadorFlag = false;
						barcoIndicadorEstaVertical = vertical;
						if (celdaActual.SePuedeColocar(largoDelBarco, vertical))
						{
							barcoIndicador = Instantiate(indicadoresVerdesBarcos[barcoSeleccionado], new Vector3(hit.transform.gameObject.transform.position.x, hit.transform.gameObject.transform.position.y + 40, hit.transform.gameObject.transform.position.z), rotacionIndicador);
						}
						else
						{
							barcoIndicador = Instantiate(indicadoresRojosBarcos[barcoSeleccionado], new Vector3(hit.transform.gameObject.transform.position.x, hit.transform.gameObject.transform.position.y + 40, hit.transform.gameObject.transform.position.z), rotacionIndicador);
						}
					}
				}
			}
			// A click places a ship only if one is selected, that slot is still empty and the cell
			// accepts it. Selecting an already placed ship therefore does nothing on click.
			if (Input.GetMouseButtonDown(0) && celdaActual.SePuedeColocar(largoDelBarco, vertical) && barcoSeleccionado != -1 && !barcoPuesto[barcoSeleccionado])
			{
				Vector3 posicionDelGameobject = new Vector3(hit.transform.gameObject.transform.position.x, hit.transform.gameObject.transform.position.y + 80, hit.transform.gameObject.transform.position.z);
				Quaternion rotacionOriginal;
				if (vertical)
				{
					rotacionOriginal = Quaternion.Euler(new Vector3(0, 0, 0));

				}
				else
				{
					rotacionOriginal = Quaternion.Euler(new Vector3(0, 90, 0));
				}
				GameObject barco = Instantiate(barcosDelJugador[barcoSeleccionado], posicionDelGameobject, rotacionOriginal);
				// Parenting the ship to its anchor cell is what lets the removal code find it
				// later with GetChild(0) on that cell.
				barco.transform.SetParent(celdaActual.transform);
				celdasPadres[barcoSeleccionado] = celdaActual;
				barcoVertical[barcoSeleccionado] = vertical;
				if (vertical)
				{
					barco.GetComponent<IDisparar>().SetVertical();
				}
				barcoPuesto[barcoSeleccionado] = true;
				// MarcarCeldas occupies the ship's cells and returns them; that group is added to
				// the GameManager's list of player ships.
				gameManager.barcosDelJugador.Agregar(celdaActual.MarcarCeldas(largoDelBarco, vertical));
				DesaparecerBoton(barcoSeleccionado);
				// The selection stays set after placing, but the preview is hidden and barcoPuesto
				// blocks a second placement until the ship is removed.
				mostrarIndicadorBarco = false;
				Destroy(barcoIndicador);
			}
		}
		else
		{
			Destroy(barcoIndicador);
		}
	}
	/// <summary>
	/// Selects the 4-cell ship in slot 0; the other ModoPoner methods do the same for their own
	/// slot and length.
	/// </summary>
	private void ModoPonerAcorazado()
	{
		largoDelBarco = 4;
		barcoSeleccionado = 0;
		mostrarIndicadorBarco = true;
	}
	/// <summary>
	/// Undoes a placement in slot 0 in the reverse order of Update. It removes the same 4 cells
	/// from the GameManager list, destroys the ship under its anchor cell, unmarks the cells and
	/// swaps the buttons back. The other Sacar methods repeat this for their own slot and length.
	/// </summary>
	private void SacarAcorazado()
	{
		// GetArregloCeldasDelBarco must run while barcoVertical still holds the orientation used
		// at placement, which is why the slot is cleared only afterwards.
		gameManager.barcosDelJugador.Remover(celdasPadres[0].GetArregloCeldasDelBarco(4, barcoVertical[0]));
		Destroy(celdasPadres[0].transform.GetChild(0).gameObject);
		celdasPadres[0].DesmarcarCeldas(4, barcoVertical[0]);
		botonAcorazado.gameObject.SetActive(true);
		botonSacarAcorazado.gameObject.SetActive(false);
		celdasPadres[0] = null;
		barcoVertical[0] = false;
		barcoPuesto[0] = false;
		botonTerminarPosicionamiento.gameObject.SetActive(false);
		// Reselects this ship so the player can place it again right away.
		ModoPonerAcorazado();
	}

	private void ModoPonerCrucero()
	{
		largoDelBarco = 3;
		barcoSeleccionado = 2;
		mostrarIndicadorBarco = true;
	}
	private void SacarCrucero()
	{
		gameManager.barcosDelJugador.Remover(celdasPadres[2].GetArregloCeldasDelBarco(3, barcoVertical[2]));
		Destroy(celdasPadres[2].transform.GetChild(0).gameObject);
		celdasPadres[2].DesmarcarCeldas(3, barcoVertical[2]);
		botonCrucero.gameObject.SetActive(true);
		botonSacarCrucero.gameObject.SetActive(false);
		celdasPadres[2] = null;
		barcoVertical[2] = false;
		barcoPuesto[2] = false;
		botonTerminarPosicionamiento.gameObject.SetActive(false);
		ModoPonerCrucero();
	}
	private void ModoPonerCorbeta()
	{
		largoDelBarco = 2;
		barcoSeleccionado = 1;
		mostrarIndicadorBarco = true;
	}
	private void SacarCorbeta()
	{
		gameManager.barcosDelJugador.Remover(celdasPadres[1].GetArregloCeldasDelBarco(2, barcoVertical[1]));
		Destroy(celdasPadres[1].transform.GetChild(0).gameObject);
		celdasPadres[1].DesmarcarCeldas(2, barcoVertical[1]);
		botonCorbeta.gameObject.SetActive(true);
		botonSacarCorbeta.gameObject.SetActive(false);
		celdasPadres[1] = null;
		barcoVertical[1] = false;
		barcoPuesto[1] = false;
		botonTerminarPosicionamiento.gameObject.SetActive(false);
		ModoPonerCorbeta();
	}
	private void ModoPonerDestructor()
	{
		largoDelBarco = 2;
		barcoSeleccionado = 3;
		mostrarIndicadorBarco = true;
	}
	private void SacarDestructor()
	{
		gameManager.barcosDelJugador.Remover(celdasPadres[3].GetArregloCeldasDelBarco(2, barcoVertical[3]));
		Destroy(celdasPadres[3].transform.GetChild(0).gameObject);
		celdasPadres[3].DesmarcarCeldas(2, barcoVertical[3]);
		botonDestructor.gameObject.SetActive(true);
		botonSacarDestructor.gameObject.SetActive(false);
		celdasPadres[3] = null;
		barcoVertical[3] = false;
		barcoPuesto[3] = false;
		botonTerminarPosicionamiento.gameObject.SetActive(false);
		ModoPonerDestructor();
	}
	private void ModoPonerFragata()
	{
		largoDelBarco = 2;
		barcoSeleccionado = 4;
		mostrarIndicadorBarco = true;
	}
	private void SacarFragata()
	{
		gameManager.barcosDelJugador.Remover(celdasPadres[4].GetArregloCeldasDelBarco(2, barcoVertical[4]));
		Destroy(celdasPadres[4].transform.GetChild(0).gameObject);
		celdasPadres[4].DesmarcarCeldas(2, barcoVertical[4]);
		botonFragata.gameObject.SetActive(true);
		botonSacarFragata.gameObject.SetActive(false);
		celdasPadres[4] = null;
		barcoVertical[4] = false;
		barcoPuesto[4] = false;
		botonTerminarPosicionamiento.gameObject.SetActive(false);
		ModoPonerFragata();
	}

	/// <summary>
	/// Toggles between vertical and horizontal; a change makes Update rebuild the preview on the
	/// next frame.
	/// </summary>
	private void CambiarOrientacion()
	{
		if (vertical)
		{
			vertical = false;
		}
		else
		{
			vertical = true;
		}
	}
	/// <summary>
	/// Hides the place button of the given slot and shows its remove button. The switch follows the
	/// slot numbering of barcoSeleccionado, where 1 is the corbeta and 4 the fragata.
	/// </summary>
	private void DesaparecerBoton(int botonADesaparecer)
	{
		switch (botonADesaparecer)
		{
			case 0:
				botonAcorazado.gameObject.SetActive(false);
				botonSacarAcorazado.gameObject.SetActive(true);
				break;
			case 1:
				botonCorbeta.gameObject.SetActive(false);
				botonSacarCorbeta.gameObject.SetActive(true);
				break;
			case 2:
				botonCrucero.gameObject.SetActive(false);
				botonSacarCrucero.gameObject.SetActive(true);
				break;
			case 3:
				botonDestructor.gameObject.SetActive(false);
				botonSacarDestructor.gameObject.SetActive(true);
				break;
			case 4:
				botonFragata.gameObject.SetActive(false);
				botonSacarFragata.gameObject.SetActive(true);
				break;
		}
		// The finish button appears only after all five slots are filled; every removal hides it
		// again.
		if (barcoPuesto[0] && barcoPuesto[1] && barcoPuesto[2] && barcoPuesto[3] && barcoPuesto[4])
		{
			botonTerminarPosicionamiento.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Ends the placement phase: enables the GameManager component before calling EmpezarJuego on
	/// it, then hides the placement canvas.
	/// </summary>
	private void TerminarPosicionamiento()
	{
		GetComponent<GameManager>().enabled = true;
		GetComponent<GameManager>().EmpezarJuego();
		canvasPonerBarcos.SetActive(false);
	}

	/// <summary>
	/// Chooses the enemy layout: 0 is random, 1 to 4 are the boss layouts, and any other value
	/// falls back to random.
	/// </summary>
	public ListaBarcos ColocarBarcosInicialesEnemigo(int configuracionAColocar)
	{
		switch (configuracionAColocar)
		{
			case 0:
				return ColocarBarcosEnemigoAleatorio();
			case 1:
				return ColocarBarcosPrimerJefe();
			case 2:
				return ColocarBarcosSegundoJefe();
			case 3:
				return ColocarBarcosTercerJefe();
			case 4:
				return ColocarBarcosCuartoJefe();
			default:
				return ColocarBarcosEnemigoAleatorio();
		}
	}
	/// <summary>
	/// Clears the player's board, then drops the five ships on random cells of terrenoDelJugador.
	/// </summary>
	void ColocarAleatorio()
	{
		ResetearTablero();
		// Lengths indexed by slot, in the same order as the buttons: 4, 2, 3, 2, 2.
		int[] longitud = new int[5];
		longitud[0] = 4;
		longitud[1] = 2;
		longitud[2] = 3;
		longitud[3] = 2;
		longitud[4] = 2;
		int y = 0;
		int i = 0;
		// Each try picks a cell and orientation; only a try accepted by SePuedeColocar places the
		// ship and moves on to the next slot, so the loop keeps retrying until all five fit.
		while (i < 5)
		{
			// The integer Random.Range excludes its upper bound, giving 1 to 10; minus one, this
			// is a child index from 0 to 9.
			int posicionx = Random.Range(1, 11);
			int posiciony = Random.Range(1, 11);
			bool randomVertical;
			if (Random.Range(0, 2) == 0)
			{
				randomVertical = false;
			}
			else
			{
				randomVertical = true;
			}
			// The terrain's children are rows chosen by posiciony, and each row's children are
			// cells chosen by posicionx.
			Celda celdaActual = terrenoDelJugador.transform.GetChild(posiciony - 1).gameObject.transform.GetChild(posicionx - 1).gameObject.GetComponent<Celda>();
			if (celdaActual.SePuedeColocar(longitud[y], randomVertical))
			{
				// Ships are raised 80 units above the cell, as when placed by hand.
				Vector3 posicionDelGameobject = new Vector3(celdaActual.gameObject.transform.position.x, celdaActual.gameObject.transform.position.y + 80, celdaActual.gameObject.transform.position.z);
				Quaternion rotacionOriginal;
				if (randomVertical)
				{
					rotacionOriginal = Quaternion.Euler(new Vector3(0, 0, 0));

				}
				else
				{
					rotacionOriginal = Quaternion.Euler(new Vector3(0, 90, 0));
				}
				GameObject barco = Instantiate(barcosDelJugador[y], posicionDelGameobject, rotacionOriginal);
				barco.transform.SetParent(celdaActual.transform);
				celdasPadres[y] = celdaActual;
				barcoVertical[y] = randomVertical;
				gameManager.barcosDelJugador.Agregar(celdaActual.MarcarCeldas(longitud[y], randomVertical));
				if (randomVertical)
				{
					barco.GetComponent<IDisparar>().SetVertical();
				}
				i++;
				y++;
			}
		}
		// Marking every slot as placed before each DesaparecerBoton call means the finish button
		// is shown as soon as the first call runs.
		for (int j = 0; j < 5; j++)
		{
			barcoPuesto[j] = true;
			DesaparecerBoton(j);
		}
		botonSacarAcorazado.gameObject.SetActive(true);
		botonSacarCrucero.gameObject.SetActive(true);
		botonSacarDestructor.gameObject.SetActive(true);
		botonSacarFragata.gameObject.SetActive(true);
		botonSacarCorbeta.gameObject.SetActive(true);
	}
	/// <summary>
	/// For each placed slot, repeats the steps of the matching Sacar method without reselecting the
	/// ship; empty slots are skipped.
	/// </summary>
	void ResetearTablero()
	{
		if (barcoPuesto[0])
		{
			gameManager.barcosDelJugador.Remover(celdasPadres[0].GetArregloCeldasDelBarco(4, barcoVertical[0]));
			Destroy(celdasPadres[0].transform.GetChild(0).gameObject);
			celdasPadres[0].DesmarcarCeldas(4, barcoVertical[0]);
			botonAcorazado.gameObject.SetActive(true);
			botonSacarAcorazado.gameObject.SetActive(false);
			celdasPadres[0] = null;
			barcoVertical[0] = false;
			barcoPuesto[0] = false;
			botonTerminarPosicionamiento.gameObject.SetActive(false);
		}
		if (barcoPuesto[1])
		{
			gameManager.barcosDelJugador.Remover(celdasPadres[1].GetArregloCeldasDelBarco(2, barcoVertical[1]));
			Destroy(celdasPadres[1].transform.GetChild(0).gameObject);
			celdasPadres[1].DesmarcarCeldas(2, barcoVertical[1]);
			botonCorbeta.gameObject.SetActive(true);
			botonSacarCorbeta.gameObject.SetActive(false);
			celdasPadres[1] = null;
			barcoVertical[1] = false;
			barcoPuesto[1] = false;
			botonTerminarPosicionamiento.gameObject.SetActive(false);
		}
		if (barcoPuesto[2])
		{
			gameManager.barcosDelJugador.Remover(celdasPadres[2].GetArregloCeldasDelBarco(3, barcoVertical[2]));
			Destroy(celdasPadres[2].transform.GetChild(0).gameObject);
			celdasPadres[2].DesmarcarCeldas(3, barcoVertical[2]);
			botonCrucero.gameObject.SetActive(true);
			botonSacarCrucero.gameObject.SetActive(false);
			celdasPadres[2] = null;
			barcoVertical[2] = false;
			barcoPuesto[2] = false;
			botonTerminarPosicionamiento.gameObject.SetActive(false);
		}
		if (barcoPuesto[3])
		{
			gameManager.barcosDelJugador.Remover(celdasPadres[3].GetArregloCeldasDelBarco(2, barcoVertical[3]));
			Destroy(celdasPadres[3].transform.GetChild(0).gameObject);
			celdasPadres[3].DesmarcarCeldas(2, barcoVertical[3]);
			botonDestructor.gameObject.SetActive(true);
			botonSacarDestructor.gameObject.SetActive(false);
			celdasPadres[3] = null;
			barcoVertical[3] = false;
			barcoPuesto[3] = false;
			botonTerminarPosicionamiento.gameObject.SetActive(false);
		}
		if (barcoPuesto[4])
		{
			gameManager.barcosDelJugador.Remover(celdasPadres[4].GetArregloCeldasDelBarco(2, barcoVertical[4]));
			Destroy(celdasPadres[4].transform.GetChild(0).gameObject);
			celdasPadres[4].DesmarcarCeldas(2, barcoVertical[4]);
			botonFragata.gameObject.SetActive(true);
			botonSacarFragata.gameObject.SetActive(false);
			celdasPadres[4] = null;
			barcoVertical[4] = false;
			barcoPuesto[4] = false;
			botonTerminarPosicionamiento.gameObject.SetActive(false);
		}
	}
	/// <summary>
	/// Builds the enemy's standard fleet of five ships with the same lengths as the player's. Each
	/// ship is added to the returned list as it is marked, not to the GameManager's player list.
	/// </summary>
	ListaBarcos ColocarBarcosEnemigoAleatorio()
	{
		ListaBarcos listaBarcos = new ListaBarcos();
		int[] longitud = new int[5];
		longitud[0] = 4;
		longitud[1] = 2;
		longitud[2] = 3;
		longitud[3] = 2;
		longitud[4] = 2;
		// The GameManager receives the lengths array in the same order the ships are added to
		// listaBarcos.
		gameManager.largoBarcosEnemigos = longitud;
		int y = 0;
		int i = 0;
		while (i < 5)
		{
			int posicionx = Random.Range(1, 11);
			int posiciony = Random.Range(1, 11);
			bool randomVertical;
			if (Random.Range(0, 2) == 0)
			{
				randomVertical = false;
			}
			else
			{
				randomVertical = true;
			}
			// Same row-then-cell lookup as for the player, on terrenoDelEnemigo.
			Celda celdaActual = terrenoDelEnemigo.transform.GetChild(posiciony - 1).gameObject.transform.GetChild(posicionx - 1).gameObject.GetComponent<Celda>();
			if (celdaActual.SePuedeColocar(longitud[y], randomVertical))
			{
				listaBarcos.Agregar(celdaActual.MarcarCeldas(longitud[y], randomVertical));
				Vector3 posicionDelGameobject = new Vector3(celdaActual.gameObject.transform.position.x, celdaActual.gameObject.transform.position.y + 80, celdaActual.gameObject.transform.position.z);
				Quaternion rotacionOriginal;
				if (randomVertical)
				{
					rotacionOriginal = Quaternion.Euler(new Vector3(0, 0, 0));

				}
				else
				{
					rotacionOriginal = Quaternion.Euler(new Vector3(0, 90, 0));
				}
				// barcos[y] matches the prefab to the slot length, so barcos 0 to 4 follow the
				// order 4, 2, 3, 2, 2.
				GameObject barco = Instantiate(barcos[y], posicionDelGameobject, rotacionOriginal);
				// The first child of every enemy ship instance is switched off right after it is
				// created.
				barco.transform.GetChild(0).gameObject.SetActive(false);
				barco.transform.SetParent(celdaActual.transform);
				i++;
				y++;
			}
		}
		return listaBarcos;
	}
	/// <summary>
	/// Places four 4-cell ships, all from the barcos[0] prefab.
	/// </summary>
	public ListaBarcos ColocarBarcosPrimerJefe()
	{
		ListaBarcos listaBarcos = new ListaBarcos();
		// The array has five entries but only four are set, so the GameManager receives {4, 4, 4,
		// 4, 0}.
		int[] longitud = new int[5];
		longitud[0] = 4;
		longitud[1] = 4;
		longitud[2] = 4;
		longitud[3] = 4;
		gameManager.largoBarcosEnemigos = longitud;
		int i = 0;
		while (i < 4)
		{
			int posicionx = Random.Range(1, 11);
			int posiciony = Random.Range(1, 11);
			bool randomVertical;
			if (Random.Range(0, 2) == 0)
			{
				randomVertical = false;
			}
			else
			{
				randomVertical = true;
			}
			Celda celdaActual = terrenoDelEnemigo.transform.GetChild(posiciony - 1).gameObject.transform.GetChild(posicionx - 1).gameObject.GetComponent<Celda>();
			if (celdaActual.SePuedeColocar(4, randomVertical))
			{
				listaBarcos.Agregar(celdaActual.MarcarCeldas(4, randomVertical));
				Vector3 posicionDelGameobject = new Vector3(celdaActual.gameObject.transform.position.x, celdaActual.gameObject.transform.position.y + 80, celdaActual.gameObject.transform.position.z);
				Quaternion rotacionOriginal;
				if (randomVertical)
				{
					rotacionOriginal = Quaternion.Euler(new Vector3(0, 0, 0));

				}
				else
				{
					rotacionOriginal = Quaternion.Euler(new Vector3(0, 90, 0));
				}
				GameObject barco = Instantiate(barcos[0], posicionDelGameobject, rotacionOriginal);
				barco.transform.GetChild(0).gameObject.SetActive(false);
				barco.transform.SetParent(celdaActual.transform);
				i++;
			}
		}
		return listaBarcos;
	}
	/// <summary>
	/// Places four ships of lengths 4, 2, 3 and 4.
	/// </summary>
	public ListaBarcos ColocarBarcosSegundoJefe()
	{
		ListaBarcos listaBarcos = new ListaBarcos();
		int[] longitud = new int[4];
		longitud[0] = 4;
		longitud[1] = 2;
		longitud[2] = 3;
		longitud[3] = 4;
		gameManager.largoBarcosEnemigos = longitud;
		int y = 0;
		int i = 0;
		while (i < 4)
		{
			int posicionx = Random.Range(1, 11);
			int posiciony = Random.Range(1, 11);
			bool randomVertical;
			if (Random.Range(0, 2) == 0)
			{
				randomVertical = false;
			}
			else
			{
				randomVertical = true;
			}
			Celda celdaActual = terrenoDelEnemigo.transform.GetChild(posiciony - 1).gameObject.transform.GetChild(posicionx - 1).gameObject.GetComponent<Celda>();
			if (celdaActual.SePuedeColocar(longitud[y], randomVertical))
			{
				listaBarcos.Agregar(celdaActual.MarcarCeldas(longitud[y], randomVertical));
				Vector3 posicionDelGameobject = new Vector3(celdaActual.gameObject.transform.position.x, celdaActual.gameObject.transform.position.y + 80, celdaActual.gameObject.transform.position.z);
				Quaternion rotacionOriginal;
				if (randomVertical)
				{
					rotacionOriginal = Quaternion.Euler(new Vector3(0, 0, 0));

				}
				else
				{
					rotacionOriginal = Quaternion.Euler(new Vector3(0, 90, 0));
				}
				// For the fourth ship the prefab index jumps from 3 to 5, so the 4-cell ship uses
				// barcos[5]; this is the last ship, so y is not used again.
				if (y == 3)
				{
					y = 5;
				}
				GameObject barco = Instantiate(barcos[y], posicionDelGameobject, rotacionOriginal);
				barco.transform.GetChild(0).gameObject.SetActive(false);
				barco.transform.SetParent(celdaActual.transform);
				i++;
				y++;
			}
		}
		return listaBarcos;
	}
	/// <summary>
	/// Places seven ships by cycling through the five standard lengths, which gives 4, 2, 3, 2, 2,
	/// 4, 2.
	/// </summary>
	ListaBarcos ColocarBarcosTercerJefe()
	{
		ListaBarcos listaBarcos = new ListaBarcos();
		int[] longitud = new int[5];
		longitud[0] = 4;
		longitud[1] = 2;
		longitud[2] = 3;
		longitud[3] = 2;
		longitud[4] = 2;
		// This list matches the order produced by the cycling of y below.
		gameManager.largoBarcosEnemigos = new int[] { 4, 2, 3, 2, 2, 4, 2 };
		int y = 0;
		int i = 0;
		while (i < 7)
		{
			int posicionx = Random.Range(1, 11);
			int posiciony = Random.Range(1, 11);
			bool randomVertical;
			if (Random.Range(0, 2) == 0)
			{
				randomVertical = false;
			}
			else
			{
				randomVertical = true;
			}
			Celda celdaActual = terrenoDelEnemigo.transform.GetChild(posiciony - 1).gameObject.transform.GetChild(posicionx - 1).gameObject.GetComponent<Celda>();
			if (celdaActual.SePuedeColocar(longitud[y], randomVertical))
			{
				listaBarcos.Agregar(celdaActual.MarcarCeldas(longitud[y], randomVertical));
				Vector3 posicionDelGameobject = new Vector3(celdaActual.gameObject.transform.position.x, celdaActual.gameObject.transform.position.y + 80, celdaActual.gameObject.transform.position.z);
				Quaternion rotacionOriginal;
				if (randomVertical)
				{
					rotacionOriginal = Quaternion.Euler(new Vector3(0, 0, 0));

				}
				else
				{
					rotacionOriginal = Quaternion.Euler(new Vector3(0, 90, 0));
				}
				GameObject barco = Instantiate(barcos[y], posicionDelGameobject, rotacionOriginal);
				barco.transform.GetChild(0).gameObject.SetActive(false);
				barco.transform.SetParent(celdaActual.transform);
				i++;
				y++;
				// After the fifth ship, y wraps to 0, so ships six and seven reuse lengths and
				// prefabs 0 and 1.
				if (y > 4)
				{
					y = 0;
				}
			}
		}
		return listaBarcos;
	}
	/// <summary>
	/// Makes a single try at placing one 1-cell boss, from barcos[6], on a random enemy cell.
	/// </summary>
	ListaBarcos ColocarBarcosCuartoJefe()
	{
		ListaBarcos listaBarcos = new ListaBarcos();
		gameManager.largoBarcosEnemigos = new int[] { 1 };
		int posicionx = Random.Range(1, 11);
		int posiciony = Random.Range(1, 11);
		Celda celdaActual = terrenoDelEnemigo.transform.GetChild(posiciony - 1).gameObject.transform.GetChild(posicionx - 1).gameObject.GetComponent<Celda>();
		// There is no retry loop here. If the cell is rejected, nothing is placed and the returned
		// list is empty, though largoBarcosEnemigos is still {1}.
		if (celdaActual.SePuedeColocar(1, true))
		{
			listaBarcos.Agregar(celdaActual.MarcarCeldas(1, true));
			// The boss sits 50 units above its cell, lower than the 80 used for the other ships,
			// and always has zero rotation.
			Vector3 posicionDelGameobject = new Vector3(celdaActual.gameObject.transform.position.x, celdaActual.gameObject.transform.position.y + 50, celdaActual.gameObject.transform.position.z);
			GameObject barcoJefe = Instantiate(barcos[6], posicionDelGameobject, Quaternion.Euler(new Vector3(0, 0, 0)));
			barcoJefe.transform.GetChild(0).gameObject.SetActive(false);
			barcoJefe.transform.SetParent(celdaActual.transform);
		}
		return listaBarcos;
	}
}
