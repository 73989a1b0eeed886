/*
 * Changes game speed with the mouse wheel in steps of 0.1: scrolling up raises it while it is
 * below 1, and scrolling down lowers it while it is above 0.15 (eight float steps of 0.1 land just
 * under 0.2), so the lowest value is about 0.1.
 */
using UnityEngine;
using TMPro;
 
public class AdjustTimeScale : MonoBehaviour {
 
    private TextMeshProUGUI textMesh;
 
    void Start() {
        textMesh = GetComponent<TextMeshProUGUI>();
    }
 
    void Update() {
        if(Input.GetAxis("Mouse ScrollWheel") > 0)
        {
            if(Time.timeScale < 1f)
            {
                Time.timeScale = Time.timeScale + (0.1f);
            }
            // Scale the physics step with the speed, so 0.5 gives 0.01 and physics still steps
            // every 0.02 real seconds.
            Time.fixedDeltaTime = 0.02f * Time.timeScale;
            if(textMesh != null) {
                textMesh.text = "Time Scale : "+ System.Math.Round(Time.timeScale, 2);
            }
        }
        else if(Input.GetAxis("Mouse ScrollWheel") < 0)
        {
            if(Time.timeScale > 0.15f)
            {
                Time.timeScale = Time.timeScale - (0.1f);
            }
            Time.fixedDeltaTime = 0.02f * Time.timeScale;
            if(textMesh != null) {
                textMesh.text = "Time Scale : " + System.Math.Round(Time.timeScale, 2);
            }
        }
    }
 
    /// <summary>
    /// Restore normal speed and the 0.02 base step on quit.
    /// </summary>
    void OnApplicationQuit () {
        Time.timeScale =1f;
        Time.fixedDeltaTime = 0.02f;
    }
}
