/*
 * The moving scenery, mostly in the main menu: the menu ship firing at its targets, the waves,
 * a cloud, the cranes, a buoy, lightning, a rotating vane and a smoke that dies out.
 */
using UnityEngine;
using static Construir;

public static class Escenario
{
    /// <summary>
    /// Builds the menu scenery into the scene being built. Escenas.MenuPrincipal calls it last,
    /// after its canvases.
    /// </summary>
    public static void Menu()
    {
        GameObject barco = Objeto("Barco menu");
        AnimacionMenuPrincipal animacion = barco.AddComponent<AnimacionMenuPrincipal>();
        barco.AddComponent<AudioSource>();
        animacion.bala = Prefabs.balaMenu;
        animacion.audioClip = Clip("Cañonazo");
        animacion.recarga = 3;
        GameObject[] cuerpos = new GameObject[4];
        GameObject[] torretas = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            // The four turret bodies stand 10 up, along the ship at z -30, -10, 10 and 30 (20 * i
            // - 30). Each holds one turret.
            cuerpos[i] = Objeto("Cuerpo torreta " + (i + 1), barco, 0, 10, 20 * i - 30);
            torretas[i] = Objeto("Torreta " + (i + 1), cuerpos[i]);
            for (int c = 0; c < 3; c++)
            {
                // Each turret has three barrels at x -3, 0 and 3, all starting inactive. Each
                // barrel holds smoke and a hidden muzzle flash 2 units ahead.
                GameObject canon = Objeto("Cañon " + (c + 1), torretas[i], 3 * c - 3, 0, 5, false);
                Objeto("Humo", canon);
                Objeto("Fogonazo", canon, 0, 0, 2, false);
            }
        }
        animacion.torreta1 = torretas[0];
        animacion.torreta2 = torretas[1];
        animacion.torreta3 = torretas[2];
        animacion.torreta4 = torretas[3];
        animacion.cuerpoTorreta1 = cuerpos[0];
        animacion.cuerpoTorreta2 = cuerpos[1];
        animacion.cuerpoTorreta3 = cuerpos[2];
        animacion.cuerpoTorreta4 = cuerpos[3];
        // One audio source is shared by all three targets for their impact sounds.
        AudioSource impactos = Objeto("Sonido impactos").AddComponent<AudioSource>();
        // Two water targets splash and one enemy ship explodes.
        animacion.objetivos = new[]
        {
            Objetivo("Objetivo agua 1", 400, 300, false, impactos),
            Objetivo("Objetivo agua 2", -500, 200, false, impactos),
            Objetivo("Barco enemigo", 600, -400, true, impactos)
        };

        Olas olas = Objeto("Olas", null, 0, -20, 600).AddComponent<Olas>();
        for (int i = 0; i < 10; i++)
        {
            // Ten wave columns stand 50 apart, from x 0 to 450, all under one Olas.
            Objeto("Columna " + (i + 1), olas.gameObject, 50 * i, 0, 0);
        }
        olas.frecuenciaOla = 2;
        olas.velocidadSubidaOla = 0.5f;
        olas.tiempoEsperaBajadaOla = 0.2f;
        olas.posiblesAlturasOlas = new[] { 3f, 5f, 8f };

        Objeto("Nube", null, 1980, 27.46457f, 10.19984f).AddComponent<Nubes>().velocidadNube = 5;
        Gruas grua = Objeto("Grua", null, -300, 0, 800).AddComponent<Gruas>();
        grua.anguloRotacion = 60;
        grua.velocidadRotacion = 30;
        Objeto("Grua cuadrada", null, 300, 0, 118).AddComponent<GruaCuadrada>().velocidad = 20;
        AnimacionFlotar boya = Objeto("Boya", null, 200, 0, 100).AddComponent<AnimacionFlotar>();
        // AnimacionFlotar keeps these values in private fields, so Construir.Campo sets them by
        // reflection.
        Campo(boya, "multiplicadorTraslacion", 1f);
        Campo(boya, "alturaY", 3f);
        Campo(boya, "rotar", true);
        Campo(boya, "multiplicadorRotacionX", 2f);
        Campo(boya, "anguloMaximoX", 5f);
        Campo(boya, "multiplicadorRotacionZ", 3f);
        Campo(boya, "anguloMaximoZ", 4f);
        GameObject relampagos = Objeto("Relampagos", null, 0, 300, 900);
        Objeto("Luz", relampagos, 0, 0, 0, false);
        relampagos.AddComponent<AudioSource>();
        ControladorRelampagos controlador = relampagos.AddComponent<ControladorRelampagos>();
        controlador.relampago1 = Clip("Trueno 1");
        controlador.relampago2 = Clip("Trueno 2");
        Objeto("Veleta", null, -200, 40, 300).AddComponent<CFX_AutoRotate>().rotation = new Vector3(0, 90, 0);
        // The chimney smoke lasts 3 seconds, has OnlyDeactivate off, and is active from the start,
        // unlike the hidden effects made elsewhere.
        Efecto("Humo chimenea", null, 3, false, true);
    }

    /// <summary>
    /// Makes a target at (x, 0, z) with a hidden child effect named Explosion or Splash, plus an
    /// ActivarEfectoEnColision wired to the shared audio source and a matching clip.
    /// </summary>
    private static GameObject Objetivo(string nombre, float x, float z, bool explosion, AudioSource audio)
    {
        GameObject objetivo = Objeto(nombre, null, x, 0, z);
        Efecto(explosion ? "Explosion" : "Splash", objetivo);
        ActivarEfectoEnColision efecto = objetivo.AddComponent<ActivarEfectoEnColision>();
        efecto.efectoEsExplosion = explosion;
        efecto.audioSource = audio;
        efecto.efectoSonido = Clip(explosion ? "Explosion" : "Splash");
        if (explosion)
        {
            // Only the exploding target gets shake values. It is also turned 90° about y, the same
            // angle as anguloY.
            efecto.anguloY = 90;
            efecto.anguloSacudida = 15;
            efecto.velocidadIda = 0.2f;
            efecto.velocidadRetorno = 0.1f;
            objetivo.transform.rotation = Quaternion.Euler(0, 90, 0);
        }
        return objetivo;
    }
}
