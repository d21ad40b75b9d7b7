/*
 * Ties the Canvas, GraphicRaycaster and CanvasScaler on this object to the component's own enabled
 * state, switching all three together.
 */
using UnityEngine;
using UnityEngine.UI;

public class Canvashandler : MonoBehaviour {

	void OnEnable () {
		GetComponent<Canvas> ().enabled = true;
		GetComponent<GraphicRaycaster> ().enabled = true;
		GetComponent<CanvasScaler> ().enabled = true;
	
	}
	
	void OnDisable () {
		GetComponent<Canvas> ().enabled = false;
		GetComponent<GraphicRaycaster> ().enabled = false;
		GetComponent<CanvasScaler> ().enabled = false;
	
	}
}
