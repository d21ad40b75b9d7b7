/*
 * Deactivates its own GameObject Timedelay seconds after each enable.
 */
using UnityEngine;

public class Disableit : MonoBehaviour {
public float Timedelay = 0.15f;
	void OnEnable () {
		Invoke ("Disableobjnow" , Timedelay );
	}
	
	void Disableobjnow () {
		gameObject.SetActive(false);
	}
}
