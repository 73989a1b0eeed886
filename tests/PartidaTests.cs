using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class PartidaTests : Prueba
{
    private static int Usadas(string terreno)
    {
        return Enumerable.Range(1, 10).Sum(c => Enumerable.Range(1, 10).Count(n => Celda(terreno, c, n).celdaUsada));
    }

    [Fact]
    public void UnaPartidaNormalSeJuegaHastaElFinYPaga()
    {
        Iniciar(3);
        Orden("click Boton nueva partida", "click Boton continuar tutorial", "click Boton aleatorio", "click Boton terminar");
        Assert.False(Objeto("Canvas poner barcos").activeSelf);
        Assert.Equal(new Vector3(1350, 0, 0), Objeto("Terreno enemigo").transform.position);
        Assert.Equal(13, Usadas("Terreno enemigo"));
        Assert.Equal(new[] { "4", "2", "3", "2", "2", "", "" }, Enumerable.Range(1, 7).Select(i => Texto("Largo " + i)));

        (int columna, int numero) = CeldasEnemigas(false)[0];
        Disparar(columna, numero);
        Assert.True(Celda("Terreno enemigo", columna, numero).celdaOcupada);
        Assert.False(Celda("Terreno enemigo", columna, numero).tieneFuego);
        Assert.NotNull(Objeto("Cruz(Clone)"));
        Assert.Contains("sound: Agua", salida.ToString());
        Assert.Single(Enumerable.Range(1, 10).SelectMany(c => Enumerable.Range(1, 10).Where(n => Celda("Terreno jugador", c, n).celdaOcupada)));

        HundirFlotaEnemiga();
        Assert.True(Terminado());
        int plata = SingletonJugador.Instance.GetPlataDelJugador();
        Assert.Equal("$4", Texto("Plata base"));
        Assert.Equal("$" + (plata - 4), Texto("Plata bonus"));
        Assert.Equal("$" + plata, Texto("Plata total"));
        Assert.Equal(1, SingletonJugador.Instance.GetPartidasGanadasJugador());
        DatosJugador guardado = JsonUtility.FromJson<DatosJugador>(File.ReadAllText(Guardado));
        Assert.Equal(plata, guardado.plata);
        Assert.Equal(1, guardado.partidasGanadasJugador);

        Orden("click Boton volver a jugar");
        Assert.Equal("batalla naval", Reproductor.EscenaActiva);
        Assert.True(Objeto("Canvas poner barcos").activeSelf);
    }
}
