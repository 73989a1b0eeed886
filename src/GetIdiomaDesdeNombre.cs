/*
 * Fills its TextMeshProUGUI with the current language's string, using the GameObject's name as the
 * key, so the name must match an entry exactly.
 */
using UnityEngine;
using TMPro;

public class GetIdiomaDesdeNombre : MonoBehaviour
{
    void Start()
    {
        ActualizarTexto();
    }

    public void ActualizarTexto()
    {
        GetComponent<TextMeshProUGUI>().text = GetStringIdioma.Instance.GetString(gameObject.name);
    }

}
