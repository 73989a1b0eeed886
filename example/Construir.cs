/*
 * What Unity's editor does when a scene or prefab is made: objects, components, and fields set as
 * the inspector would set them.
 */
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Construir
{
    public static GameObject Objeto(string nombre, GameObject padre = null, float x = 0, float y = 0, float z = 0, bool activo = true)
    {
        GameObject go = new GameObject(nombre);
        if (padre != null)
        {
            go.transform.SetParent(padre.transform, false);
        }
        go.transform.localPosition = new Vector3(x, y, z);
        go.SetActive(activo);
        return go;
    }

    /// <summary>
    /// A text named by its language key, which it shows in the player's language.
    /// </summary>
    public static TextMeshProUGUI Texto(string clave, GameObject padre, bool traducido = true)
    {
        GameObject go = Objeto(clave, padre);
        TextMeshProUGUI texto = go.AddComponent<TextMeshProUGUI>();
        if (traducido)
        {
            go.AddComponent<GetIdiomaDesdeNombre>();
        }
        return texto;
    }

    public static Button Boton(string nombre, GameObject padre, string clave, UnityAction accion = null, bool activo = true)
    {
        GameObject go = Objeto(nombre, padre, 0, 0, 0, activo);
        Button boton = go.AddComponent<Button>();
        if (clave != null)
        {
            Texto(clave, go);
        }
        if (accion != null)
        {
            boton.onClick.AddListener(accion);
        }
        return boton;
    }

    public static AudioClip Clip(string nombre)
    {
        return new AudioClip { name = nombre };
    }

    /// <summary>
    /// Sets a private [SerializeField] field, as the inspector does.
    /// </summary>
    public static void Campo(object componente, string nombre, object valor)
    {
        componente.GetType().GetField(nombre, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(componente, valor);
    }

    /// <summary>
    /// A particle effect, hidden until a script shows it, that turns itself off once its
    /// particles die.
    /// </summary>
    public static GameObject Efecto(string nombre, GameObject padre, float duracion = 1f, bool soloDesactivar = true, bool activo = false)
    {
        GameObject go = Objeto(nombre, padre, 0, 0, 0, activo);
        go.AddComponent<ParticleSystem>().duracion = duracion;
        go.AddComponent<CFX_AutoDestructShuriken>().OnlyDeactivate = soloDesactivar;
        return go;
    }
}
