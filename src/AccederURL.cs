/*
 * Button handlers that open two fixed web pages, a social profile and a portfolio, in the system
 * browser.
 */
using UnityEngine;
using TMPro;


public class AccederURL : MonoBehaviour
{
    public void BotonInstagram()
    {
        Application.OpenURL("https://www.instagram.com/sample.player/");
    }

    public void BotonPortafolio()
    {
        Application.OpenURL("https://portfolio.example/portafolio-de-videojuegos-web/");
    }
}
