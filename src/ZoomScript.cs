/*
 * While Touch_Enable is set, each frame moves SliderObj to the pointer's viewport height if it
 * lies between Height_Min and Height_Max, derives ZoomValue from the slider's height and calls
 * CameraController.myScript.ExtraZoom. Releasing the left mouse button clears Touch_Enable and
 * ends the drag. The static myScript, set in Awake, lets other scripts reach this instance.
 */
#region Namespaces

using UnityEngine;

#endregion


public class ZoomScript : MonoBehaviour
{

    public static ZoomScript myScript;

    public GameObject SliderObj;


    public float Height_Min;

    public float Height_Max;
    private float Height_Total;


    public bool Touch_Enable;
    private Vector2 Pos_Touch;
    public int ZoomValue;

    #region Methods

    private void Awake()
    {
        myScript = this;
    }

    void Start()
    {
        Input.multiTouchEnabled = true;
        Height_Total = Height_Max - Height_Min;
    }

    void Update()
    {
        if (Touch_Enable)
        {
            Pos_Touch = Camera.main.ScreenToViewportPoint(Input.mousePosition);
            if (Pos_Touch.y <= Height_Max && Pos_Touch.y >= Height_Min)
            {
                // Uses the slider's y from before this frame's move, so the value lags a frame;
                // e.g. min 0.1, max 0.5, y 0.3 gives 0.5*0.5*20 = 5.
                ZoomValue = (int)((SliderObj.transform.position.y - Height_Min) / Height_Total * Height_Max * 10f * 2f);
                CameraController.myScript.ExtraZoom();
                SliderObj.transform.position = new Vector3(SliderObj.transform.position.x, Pos_Touch.y, 10f);
            }
            else
            {
            }
			
            if (Input.GetMouseButtonUp(0)) {
				Touch_Enable = false;
			}
            
        }
    }

    void OnGUI()
    {
    }
    #endregion


}
