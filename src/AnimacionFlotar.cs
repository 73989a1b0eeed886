/*
 * Bobs the object up and down forever from Start and can also rock it about X and Z while keeping
 * its Y rotation. Time.time drives all of it, so the motion does not depend on frame rate.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AnimacionFlotar : MonoBehaviour
{

    [SerializeField]
    private float multiplicadorTraslacion;

    [SerializeField]
    private float multiplicadorRotacionZ;

    [SerializeField]
    private float multiplicadorRotacionX;

    [SerializeField]
    private float anguloMaximoZ;

    [SerializeField]
    private float anguloMaximoX;

    [SerializeField]
    private float alturaY;

    [SerializeField]
    private float minimoY;

    [SerializeField]
    private bool rotar;

    private void Start()
    {
        StartCoroutine(Animacion());
    }

    private IEnumerator Animacion()
    {
        while(true)
        {
            // PingPong bounces between 0 and alturaY, so local Y stays between minimoY and minimoY
            // + alturaY while x and z are kept.
            transform.localPosition = new Vector3(transform.localPosition.x, Mathf.PingPong(Time.time * multiplicadorTraslacion, alturaY) + minimoY, transform.localPosition.z);
            yield return null;

            if (rotar)
            {
                // PingPong over twice the maximum, shifted down by the maximum, swings from -max
                // to +max; for example, anguloMaximoX 5 sweeps X between -5 and 5 degrees.
                transform.rotation = Quaternion.Euler(new Vector3(Mathf.PingPong(Time.time * multiplicadorRotacionX, anguloMaximoX * 2) - anguloMaximoX, transform.rotation.eulerAngles.y, Mathf.PingPong(Time.time * multiplicadorRotacionZ, anguloMaximoZ * 2) - anguloMaximoZ));
            }
        }
    }
}
