/*
 * Plays the menu and the scenery with fixed seeds and checks their animations through object
 * states and the sound lines the game prints. Timing goes through Esperar, which runs sixty frames
 * per game second, so every limit here is game time, not wall time.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EscenarioTests : Prueba
{
    [Fact]
    public void ElBarcoDelMenuDisparaAUnObjetivoCadaRecarga()
    {
        Iniciar(4);
        Assert.Equal(1, Veces("sound: Cañonazo"));
        Assert.True(Objeto("Torreta 1/Cañon 1").activeSelf);
        GameObject[] objetivos = { Objeto("Objetivo agua 1"), Objeto("Objetivo agua 2"), Objeto("Barco enemigo") };
        Transform cuerpo = Objeto("Cuerpo torreta 1").transform;
        // A dot product above 0.999 puts a target within about 2.6 degrees of the turret body's
        // forward axis; Single fails unless exactly one of the three targets qualifies.
        GameObject objetivo = objetivos.Single(o => Vector3.Dot(cuerpo.rotation * new Vector3(0, 0, 1), (o.transform.position - cuerpo.position).normalized) > 0.999f);
        Assert.NotNull(Objeto("Bala menu(Clone)"));
        Esperar(() => objetivo.transform.GetChild(0).gameObject.activeSelf, 5);
        Assert.Null(Objeto("Bala menu(Clone)"));
        Assert.Contains("sound: " + (objetivo.name == "Barco enemigo" ? "Explosion" : "Splash"), salida.ToString());
        Esperar(() => !objetivo.transform.GetChild(0).gameObject.activeSelf, 1.1f);
        // The hit effect must end within 1.1 s, and the second cannon line must follow within 3.6
        // s more, which bounds the reload time.
        Esperar(() => Veces("sound: Cañonazo") == 2, 3.6f);

        Transform barco = Objeto("Barco enemigo").transform;
        // The enemy ship must first turn more than 5 degrees away from a heading of 90 degrees
        // about y, then come back to exactly that heading, so its turn has to stop on the exact
        // value.
        Esperar(() => Quaternion.Angle(barco.rotation, Quaternion.Euler(0, 90, 0)) > 5, 120);
        Esperar(() => barco.rotation.eulerAngles == new Vector3(0, 90, 0), 10);
    }

    [Fact]
    public void ElEscenarioSeMueve()
    {
        Iniciar(5);
        Transform olas = Objeto("Olas").transform;
        Orden("wait 0.1");
        // After 0.1 s the first wave is up while the tenth is still at 0, so the waves rise one
        // after another; the tenth rises within 3 s and all settle back at exactly 0 within 5 s
        // more.
        Assert.True(olas.GetChild(0).localPosition.y > 0);
        Assert.Equal(0, olas.GetChild(9).localPosition.y);
        Esperar(() => olas.GetChild(9).localPosition.y > 0, 3);
        Esperar(() => Enumerable.Range(0, 10).All(i => olas.GetChild(i).localPosition.y == 0), 5);

        Esperar(() => Object.FindObjectsOfType<Nubes>().Length == 2, 8);
        Assert.Equal(1980, Object.FindObjectsOfType<Nubes>()[1].transform.position.x, 10);
        Esperar(() => Object.FindObjectsOfType<Nubes>().All(n => n.name != "Nube"), 8);

        Transform veleta = Objeto("Veleta").transform;
        float giro = veleta.eulerAngles.y;
        Orden("wait 0.5");
        Assert.Equal(giro + 45, veleta.eulerAngles.y, 1);
        Transform grua = Objeto("Grua").transform;
        Transform gruaCuadrada = Objeto("Grua cuadrada").transform;
        Esperar(() => Mathf.Abs(grua.eulerAngles.y - 30) < 0.5f, 10);
        Assert.Null(Objeto("Humo chimenea"));
        // Exact float comparisons mean the square crane must stop right on z 55.8 and 118, while
        // the round crane swings to about 30 degrees and back to about 0.
        Esperar(() => gruaCuadrada.localPosition.z == 55.8f, 15);
        Esperar(() => grua.eulerAngles.y < 0.5f || grua.eulerAngles.y > 359.5f, 10);
        Esperar(() => gruaCuadrada.localPosition.z == 118, 15);
        Esperar(() => Objeto("Relampagos/Luz").activeSelf, 11);
        Assert.Matches("sound: Trueno [12]", salida.ToString());
        Esperar(() => !Objeto("Relampagos/Luz").activeSelf, 0.6f);

        Transform boya = Objeto("Boya").transform;
        // Over 300 frames, five game seconds, the buoy bobs between 0 and 3 in local height and
        // tilts no more than 6.5 degrees.
        for (int i = 0; i < 300; i++)
        {
            Reproductor.Fotograma();
            Assert.InRange(boya.localPosition.y, 0, 3);
            Assert.InRange(Quaternion.Angle(boya.rotation, Quaternion.identity), 0, 6.5f);
        }
    }
}
