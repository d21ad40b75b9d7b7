using UnityEngine;

public class CameraController : MonoBehaviour
{

    public static CameraController myScript;
    private float Normalview;

    void Awake()
    {
        myScript = this;
        // The unzoomed field of view that ZoomValue is taken from.
        Normalview = GetComponent<Camera>().fieldOfView;
    }

    public void ExtraZoom()
    {
        GetComponent<Camera>().fieldOfView = Normalview - ZoomScript.myScript.ZoomValue;
    }
}
