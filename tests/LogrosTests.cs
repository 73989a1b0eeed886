/*
 * Opens the achievements scene from saved profiles and checks which boss boards are unlocked and
 * how the camera steps between the four boards.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LogrosTests : Prueba
{
    [Fact]
    public void LosTablerosDeLosJefesVencidosSeDesbloquean()
    {
        Perfil(4, 2);
        Orden("click Boton logros");
        Assert.Equal("logros", SceneManager.GetActiveScene().name);
        Assert.Equal(new Vector3(-1940, 0, 42), Objeto("Tablero cuatro acorazados(Clone)").transform.position);
        Assert.NotNull(Objeto("Tablero portaaviones(Clone)"));
        Assert.NotNull(Objeto("Tablero gran flota bloqueado(Clone)"));
        Assert.NotNull(Objeto("Tablero submarino bloqueado(Clone)"));
        Assert.Null(Objeto("Tablero submarino(Clone)"));
        string[] claves = { "logros_4_acorazadoss", "logros_portaaviones", "logros_gran_flota", "logros_submarino" };
        for (int i = 1; i <= 4; i++)
        {
            // With two bosses beaten, boards 1 and 2 are open: lock hidden with no sprite and a
            // white title; boards 3 and 4 keep the lock sprite and a black title.
            bool abierto = i <= 2;
            Assert.Equal(!abierto, Objeto("Candado tablero " + i).activeSelf);
            Assert.Equal(abierto ? null : "Candado", Objeto("Candado tablero " + i).GetComponent<Image>().sprite?.name);
            Assert.Equal(abierto ? Color.white : Color.black, Objeto(claves[i - 1]).GetComponent<TextMeshProUGUI>().color);
        }
        Assert.Equal("AIRCRAFT CARRIER", Texto("logros_portaaviones"));
    }

    [Fact]
    public void LaCamaraPasaDeTableroEnTableroDelUnoAlCuatro()
    {
        Perfil(0, 0);
        Orden("click Boton logros");
        Transform camara = Camera.main.transform;
        Assert.Equal(new Vector3(-1940, 44, 42), camara.position);
        // From the first board at x -1940 each right click moves one board; the fourth click stays
        // at 3992, and left clicks retrace and stop at -1940, so the camera clamps at both ends.
        float[] derecha = { 29.2f, 2008.2f, 3992, 3992 };
        foreach (float x in derecha)
        {
            Orden("click Boton derecha");
            Assert.Equal(new Vector3(x, 44, 42), camara.position);
        }
        float[] izquierda = { 2008.2f, 29.2f, -1940, -1940 };
        foreach (float x in izquierda)
        {
            Orden("click Boton izquierda");
            Assert.Equal(new Vector3(x, 44, 42), camara.position);
        }
        Orden("click Boton volver");
        Assert.Equal("menu principal", SceneManager.GetActiveScene().name);
    }
}
