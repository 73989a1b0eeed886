/*
 * The typed commands, one a line: each becomes one frame of input (a click, the mouse over an
 * object, a key, the wheel) followed by the frames that let the game answer, or a look at the
 * screen (show, board). Paths are object names joined by '/'.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Consola
{
    /// <summary>
    /// Starts a run. The seed goes to Reproductor.Reiniciar before anything is built. The scene
    /// builders are registered, then the menu scene is loaded. Two frames are stepped afterwards
    /// because SceneManager.LoadScene does not finish inside the call.
    /// </summary>
    public static void Iniciar(int semilla)
    {
        Reproductor.Reiniciar(semilla);
        // This must come before LoadScene, so that a builder is already registered under the name
        // Escenas.Menu when the scene loads.
        Escenas.Registrar();
        SceneManager.LoadScene(Escenas.Menu);
        Fotogramas(2);
    }

    /// <summary>
    /// Runs one typed line. The first space splits the command word from its argument. For example,
    /// "click Canvas menu/Boton tienda" gives orden "click" and resto "Canvas menu/Boton tienda". A
    /// failed lookup or parse prints an error and steps no frames.
    /// </summary>
    public static void Ejecutar(string linea)
    {
        linea = linea.Trim();
        int espacio = linea.IndexOf(' ');
        string orden = espacio < 0 ? linea : linea.Substring(0, espacio);
        string resto = espacio < 0 ? "" : linea.Substring(espacio + 1).Trim();
        GameObject objeto;
        switch (orden)
        {
            // An empty or all-blank line does nothing.
            case "":
                break;
            case "click":
                // Componente returns null when the path is missing, when the object has no Button,
                // or when the object is inactive, so this one check covers all three cases.
                Button boton = Componente<Button>(resto);
                if (boton != null)
                {
                    // Invoking onClick runs the listeners directly, with no pointer event. It does
                    // not look at the button's interactable flag.
                    boton.onClick.Invoke();
                    Fotogramas(2);
                }
                break;
            case "slider":
                // The value is the last space-separated word, and the path is everything before
                // it. "Slider musica 0.5" gives corte 13, path "Slider musica" and number text "
                // 0.5", whose leading space NumberStyles.Float accepts. With no space at all,
                // corte is 0, so the path is empty and the whole argument is read as the number.
                int corte = Math.Max(resto.LastIndexOf(' '), 0);
                Slider slider = Componente<Slider>(resto.Substring(0, corte));
                if (slider != null && Numero(resto.Substring(corte), out float valor))
                {
                    // Setting value clamps it to the slider's range and raises onValueChanged if
                    // it changes, as a drag would.
                    slider.value = valor;
                    Fotogramas(2);
                }
                break;
            case "press":
            case "point":
                // Both commands first move the pointer onto the object and hold it there for one
                // frame. Then a second input is sent, a click for press and none for point,
                // followed by two frames.
                objeto = Buscar(resto);
                if (objeto != null)
                {
                    // Camera.main finds the camera that Escenas.Camara tags MainCamera. The
                    // object's world position is projected to screen pixels.
                    Reproductor.Entrada(Camera.main.WorldToScreenPoint(objeto.transform.position));
                    Fotogramas(1);
                    Reproductor.Entrada(clic: orden == "press");
                    Fotogramas(2);
                }
                break;
            case "key":
                // Enum.TryParse takes a KeyCode member name such as "Escape", matched
                // case-sensitively. It also accepts a numeric string.
                if (Enum.TryParse(resto, out KeyCode tecla))
                {
                    Reproductor.Entrada(tecla: tecla);
                    Fotogramas(2);
                }
                else
                {
                    Console.WriteLine("error: no key " + resto);
                }
                break;
            case "scroll":
                if (Numero(resto, out float rueda))
                {
                    Reproductor.Entrada(rueda: rueda);
                    Fotogramas(2);
                }
                break;
            case "wait":
                if (Numero(resto, out float segundos))
                {
                    // Seconds become a whole number of frames of Reproductor.DuracionFotograma
                    // each. Math.Round rounds halves to the even number. A negative result steps
                    // nothing.
                    Fotogramas((int)Math.Round(segundos / Reproductor.DuracionFotograma));
                }
                break;
            case "show":
                objeto = Buscar(resto);
                if (objeto != null)
                {
                    // Prints the object and its whole subtree, two more spaces of indent per
                    // level.
                    Mostrar(objeto.transform, "");
                }
                break;
            case "board":
                objeto = Buscar(resto);
                if (objeto != null)
                {
                    Tablero(objeto.transform);
                }
                break;
            case "quit":
                Reproductor.Cerrar();
                break;
            default:
                Console.WriteLine("error: no command " + orden + " (click, slider, press, point, key, scroll, wait, show, board, quit)");
                break;
        }
    }

    /// <summary>
    /// Steps up to cantidad frames and stops early once Reproductor.Salio is true. A zero or
    /// negative count steps none.
    /// </summary>
    public static void Fotogramas(int cantidad)
    {
        for (int i = 0; i < cantidad && !Reproductor.Salio; i++)
        {
            Reproductor.Fotograma();
        }
    }

    /// <summary>
    /// The invariant culture makes "0.5" read the same under any locale. Surrounding whitespace and
    /// an exponent are accepted.
    /// </summary>
    private static bool Numero(string texto, out float numero)
    {
        if (float.TryParse(texto, NumberStyles.Float, CultureInfo.InvariantCulture, out numero))
        {
            return true;
        }
        Console.WriteLine("error: not a number: " + texto);
        return false;
    }

    /// <summary>
    /// The first segment names any object of the scene (an active one first), the others its
    /// children.
    /// </summary>
    public static GameObject Buscar(string ruta)
    {
        string[] partes = ruta.Split('/');
        // Passing true includes inactive objects. When several objects carry the first name, the
        // choice among them follows the order FindObjectsOfType returns.
        Transform[] todos = UnityEngine.Object.FindObjectsOfType<Transform>(true).Where(t => t.name == partes[0]).ToArray();
        Transform actual = todos.FirstOrDefault(t => t.gameObject.activeInHierarchy) ?? todos.FirstOrDefault();
        for (int i = 1; i < partes.Length && actual != null; i++)
        {
            Transform hijo = null;
            // Only the first child with a matching name is taken, active or not. A segment that
            // matches no child leaves actual null, which ends the walk and prints the error below.
            for (int h = 0; h < actual.childCount && hijo == null; h++)
            {
                if (actual.GetChild(h).name == partes[i])
                {
                    hijo = actual.GetChild(h);
                }
            }
            actual = hijo;
        }
        if (actual == null)
        {
            Console.WriteLine("error: no object " + ruta);
            return null;
        }
        return actual.gameObject;
    }

    /// <summary>
    /// When the component is missing, the error is printed and the null from GetComponent is
    /// returned. An inactive object that has the component also yields null, so callers only test
    /// for null.
    /// </summary>
    private static T Componente<T>(string ruta) where T : Component
    {
        GameObject objeto = Buscar(ruta);
        if (objeto == null)
        {
            return null;
        }
        T componente = objeto.GetComponent<T>();
        if (componente == null)
        {
            // The type name is lower-cased, giving for example "button" or "slider".
            Console.WriteLine("error: " + ruta + " is no " + typeof(T).Name.ToLower());
        }
        else if (!objeto.activeInHierarchy)
        {
            Console.WriteLine("error: " + ruta + " is not shown");
            return null;
        }
        return componente;
    }

    private static void Mostrar(Transform objeto, string sangria)
    {
        // "(hidden)" follows the object's own active flag, so a child under a hidden parent is not
        // marked. The position shown is the world position.
        string linea = sangria + objeto.name + (objeto.gameObject.activeSelf ? "" : " (hidden)") + " at " + objeto.position;
        TMPro.TextMeshProUGUI texto = objeto.GetComponent<TMPro.TextMeshProUGUI>();
        if (texto != null)
        {
            linea += " text \"" + texto.text + "\" " + texto.color;
        }
        Image imagen = objeto.GetComponent<Image>();
        if (imagen != null)
        {
            linea += " sprite " + (imagen.sprite == null ? "none" : imagen.sprite.name);
        }
        Slider slider = objeto.GetComponent<Slider>();
        if (slider != null)
        {
            linea += " value " + slider.value.ToString(CultureInfo.InvariantCulture);
        }
        Console.WriteLine(linea);
        for (int i = 0; i < objeto.childCount; i++)
        {
            Mostrar(objeto.GetChild(i), sangria + "  ");
        }
    }

    /// <summary>
    /// Rows are the cells 1..10 of each column, columns 1..10 left to right: '.' water, 'B' a
    /// ship, 'X' a ship on fire, 'o' a missed shot.
    /// </summary>
    private static void Tablero(Transform terreno)
    {
        // The board must have the layout Escenas.Terreno builds: child columna-1 is the column,
        // and its child numero-1 is the cell.
        Console.WriteLine("    1 2 3 4 5 6 7 8 9 10");
        for (int numero = 1; numero <= 10; numero++)
        {
            // PadLeft(2) gives " 1" and "10" the same width, so the cells line up under the
            // header.
            string fila = numero.ToString().PadLeft(2) + " ";
            for (int columna = 1; columna <= 10; columna++)
            {
                Celda celda = terreno.GetChild(columna - 1).GetChild(numero - 1).GetComponent<Celda>();
                // The checks run in order: tieneFuego first, then celdaOcupada, then celdaUsada. A
                // cell with both celdaOcupada and celdaUsada set prints 'o'.
                fila += " " + (celda.tieneFuego ? 'X' : celda.celdaOcupada ? 'o' : celda.celdaUsada ? 'B' : '.');
            }
            Console.WriteLine(fila);
        }
    }
}
