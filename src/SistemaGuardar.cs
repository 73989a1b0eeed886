/*
 * Keeps the player profile as JSON in one fixed file under Application.persistentDataPath. Saving
 * writes a fresh DatosJugador snapshot, and loading reads it back.
 */
using System;
using System.IO;
using UnityEngine;

public static class SistemaGuardar
{
    public static void GuardarDatos(SingletonJugador jugador)
    {
        string ruta = Application.persistentDataPath + "/BatallaNaval.jpc";

        DatosJugador datos = new DatosJugador(jugador);

        // Replaces any earlier save entirely.
        File.WriteAllText(ruta, JsonUtility.ToJson(datos));
    }

    public static DatosJugador CargarDatos()
    {
        string ruta = Application.persistentDataPath + "/BatallaNaval.jpc";
        // Null means there is no usable save, because the file is missing or its text is not valid
        // JSON, so callers must handle null.
        if (File.Exists(ruta))
        {
            try
            {
                DatosJugador datos = JsonUtility.FromJson<DatosJugador>(File.ReadAllText(ruta));

                return datos;
            }
            catch (ArgumentException)
            {
                return null;
            }
        }
        return null;
    }
}
