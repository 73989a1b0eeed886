/*
 * Fills up to seven text labels, once at Start, with the enemy ship lengths taken from the
 * GameManager on the same GameObject. The first n labels show the n lengths in array order and the
 * rest are cleared, so the panel shows one entry per enemy ship. Later changes to the array do not
 * appear because nothing updates the labels again.
 */
using UnityEngine;
using TMPro;

public class CanvasEnemigosVivos : MonoBehaviour
{
    /// <summary>
    /// Labels in display order; textoLargoN shows the Nth entry of the lengths array.
    /// </summary>
    public TextMeshProUGUI textoLargo1;
    public TextMeshProUGUI textoLargo2;
    public TextMeshProUGUI textoLargo3;
    public TextMeshProUGUI textoLargo4;
    public TextMeshProUGUI textoLargo5;
    public TextMeshProUGUI textoLargo6;
    public TextMeshProUGUI textoLargo7;

    /// <summary>
    /// Holds the same array object as the GameManager's largoBarcosEnemigos field.
    /// </summary>
    private int[] largoBarcos;

    private void Start()
    {
        // GetComponent finds the GameManager only if it sits on this same GameObject; otherwise
        // this access throws, as does a null array at the switch.
        largoBarcos = GetComponent<GameManager>().largoBarcosEnemigos;

        // For example, lengths {5, 4, 3} take case 3, so labels 1 to 3 read 5, 4 and 3 and labels
        // 4 to 7 become empty.
        switch (largoBarcos.Length)
        {
            case 1:
                textoLargo1.text = largoBarcos[0].ToString();
                textoLargo2.text = "";
                textoLargo3.text = "";
                textoLargo4.text = "";
                textoLargo5.text = "";
                textoLargo6.text = "";
                textoLargo7.text = "";
                break;
            case 2:
                textoLargo1.text = largoBarcos[0].ToString();
                textoLargo2.text = largoBarcos[1].ToString();
                textoLargo3.text = "";
                textoLargo4.text = "";
                textoLargo5.text = "";
                textoLargo6.text = "";
                textoLargo7.text = "";
                break;
            case 3:
                textoLargo1.text = largoBarcos[0].ToString();
                textoLargo2.text = largoBarcos[1].ToString();
                textoLargo3.text = largoBarcos[2].ToString();
                textoLargo4.text = "";
                textoLargo5.text = "";
                textoLargo6.text = "";
                textoLargo7.text = "";
                break;
            case 4:
                textoLargo1.text = largoBarcos[0].ToString();
                textoLargo2.text = largoBarcos[1].ToString();
                textoLargo3.text = largoBarcos[2].ToString();
                textoLargo4.text = largoBarcos[3].ToString();
                textoLargo5.text = "";
                textoLargo6.text = "";
                textoLargo7.text = "";
                break;
            case 5:
                textoLargo1.text = largoBarcos[0].ToString();
                textoLargo2.text = largoBarcos[1].ToString();
                textoLargo3.text = largoBarcos[2].ToString();
                textoLargo4.text = largoBarcos[3].ToString();
                textoLargo5.text = largoBarcos[4].ToString();
                textoLargo6.text = "";
                textoLargo7.text = "";
                break;
            case 6:
                textoLargo1.text = largoBarcos[0].ToString();
                textoLargo2.text = largoBarcos[1].ToString();
                textoLargo3.text = largoBarcos[2].ToString();
                textoLargo4.text = largoBarcos[3].ToString();
                textoLargo5.text = largoBarcos[4].ToString();
                textoLargo6.text = largoBarcos[5].ToString();
                textoLargo7.text = "";
                break;
            case 7:
                textoLargo1.text = largoBarcos[0].ToString();
                textoLargo2.text = largoBarcos[1].ToString();
                textoLargo3.text = largoBarcos[2].ToString();
                textoLargo4.text = largoBarcos[3].ToString();
                textoLargo5.text = largoBarcos[4].ToString();
                textoLargo6.text = largoBarcos[5].ToString();
                textoLargo7.text = largoBarcos[6].ToString();
                break;
            // An empty array, or one with more than seven entries, changes no label and leaves the
            // text each already had.
            default:
                break;
        }
    }
}
