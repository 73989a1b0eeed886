/*
 * Stores a gradient, a size (16 by default) and two flags as a menu-creatable asset.
 */
using UnityEngine;
 
[CreateAssetMenu]
public class RampAsset : ScriptableObject {
 
    public bool up;
    public Gradient gradient = new Gradient();
    public int size = 16;
 
    public bool overwriteExisting = true;
}
