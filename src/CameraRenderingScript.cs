/*
 * Main camera culls layer 9 beyond 70 units; zeros keep far-plane culling.
 */
using UnityEngine;

public class CameraRenderingScript : MonoBehaviour 
{
    void Start()
    {
        float[] _Dist = new float[32];
        _Dist[9] = 70f;
        Camera.main.layerCullDistances = _Dist;
    }
}
