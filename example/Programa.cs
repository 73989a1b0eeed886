/*
 * The host's part: what Unity's player does. It loads the main menu, then turns each typed
 * command into input and frames until quit, the end of input or Application.Quit. An optional
 * argument seeds Random, for a run that can be repeated.
 */
using System;
using UnityEngine;

public static class Programa
{
    public static void Main(string[] args)
    {
        Consola.Iniciar(args.Length > 0 ? int.Parse(args[0]) : Environment.TickCount);
        string linea;
        while (!Reproductor.Salio && (linea = Console.ReadLine()) != null)
        {
            Consola.Ejecutar(linea);
        }
        if (!Reproductor.Salio)
        {
            Reproductor.Cerrar();
        }
    }
}
