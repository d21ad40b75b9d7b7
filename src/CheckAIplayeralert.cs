/*
 * Sends Alertplayernow from the root of any layer-10 collider entering this trigger.
 */
using UnityEngine;

public class CheckAIplayeralert : MonoBehaviour {

	void Start () {
	
	}
	
	void OnTriggerEnter ( Collider col  ){
	
		if (col.gameObject.layer == 10)
						col.transform.root.SendMessageUpwards ("Alertplayernow", SendMessageOptions.DontRequireReceiver);
	
	}
}
