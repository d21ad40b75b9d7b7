/*
 * Plays a final bullet shot: enabling it hides the main and weapon camera views, shows only the
 * chosen weapon, and after 0.15 seconds FixedUpdate drives the bullet forward with rising speed
 * while the follow camera widens. A half-unit forward raycast detects impact, freezes the bullet,
 * hits any HitBox, plays sound and effect, and schedules the level-complete screen, after which
 * LateUpdate aims the camera at the struck object.
 */
using UnityEngine;
using TacticalAI;
public class Finalbullet : MonoBehaviour {

	public Rigidbody Bulletobj;
	private float speed = 0.5f;

	public Camera Maincamera;
	public Camera Weaponcamera;
	public Camera Followcamera;

	public Transform Followobj;

	public Animator[] Allanimators;
	public Animation[] Allanimationsref;

	public Vector3 pos;
	public Vector3 rot;


	public bool Lookcharacternow;

	public static Vector3 Finalcharacterpos;
	public static Vector3 Finalcampos;
	public static Vector3 Finalcamrot;
	public bool  Movenow;

	private float distance;

	public AudioClip[] Clips;
	public AudioSource Source;

	public Transform Bullettransform;


	public Vector3[] Allgunspos ;
	public Vector3[] Allgunsrot ;

	public GameObject[] Allweapons;

	private GameObject Characterobj;

	void OnEnable(){
	
		// A culling mask of zero makes both cameras render no layers.
		Maincamera.cullingMask = 0;
		Weaponcamera.cullingMask = 0;
		for (int i = 0; i <Allweapons.Length; i++) {
		
				Allweapons[i].SetActive(false);
		
		}

		// Gunindexvalue must be a valid index into Allweapons.
		Allweapons [Upgradepage.Gunindexvalue].SetActive (true);
		Allanimators [0].transform.localScale = Vector3.zero;
		Followcamera.fieldOfView = 15;

		Bulletobj.isKinematic = false;

				Invoke ("Enablemovenow", .15f);

				// Half this distance caps the bullet speed, so a target 40 units away caps it at
				// 20 per second.
				distance = Vector3.Distance (playercontroller.Obj.transform.position, Finalcharacterpos);
		
				if (Source) {
						Source.clip = Clips [0];
						Source.loop = false;
						Source.Play ();
				}
	
	
		}

		void Enablemovenow(){
				Movenow = true;
		}

		void Enabletimescalenow(){

		Time.timeScale =1;


		}
		



		RaycastHit hit;




		void FixedUpdate () {


		if(!Movenow)
					return ;

		Bulletobj.velocity = transform.forward * speed ;


		speed += .5f;

		speed = Mathf.Clamp(speed , .5f , distance/2);


					


		Followcamera.fieldOfView += .5f;

		// From 15, the view widens 0.5 degrees per physics step, reaching 80 after 130 steps.
		Followcamera.fieldOfView = Mathf.Clamp(Followcamera.fieldOfView , 15 , 80);

		Bullettransform.Rotate(0,0, 50);

		if(Physics.Raycast(transform.position, transform.forward, out hit, .5f )){


				// Later hits are ignored so impact effects and the level-complete call happen only
				// once.
				if(Lookcharacternow)
						return ;

				if(hit.transform.GetComponent<HitBox>())
				{

				StartCoroutine ( hit.transform.GetComponent<HitBox>().AddForceVector(transform.forward * 50f));


				hit.transform.GetComponent<HitBox>().myScript.DeathCheck();

				}
				Bulletobj.isKinematic = true;
				Lookcharacternow = true;
			Characterobj = hit.transform.gameObject;

			Bullettransform.gameObject.SetActive(false);

			if(Poolmanager.Obj){
				GameObject Hiteffectsobj = Poolmanager.Obj.GetHiteffectobj ();
							
				if(Hiteffectsobj != null)
					Hiteffectsobj.transform.position = hit.point;

				if(Source){

				Source.clip = Clips[1];
				Source.loop = false;
				Source.Play();

				}
			
			}

			if(UIcontrol.Obj){

					UIcontrol.Obj.Invoke("ShowLevelComplete" , 3);

					}


		}


	}

		void LateUpdate(){
		
		if(!Lookcharacternow)
			Followcamera.transform.LookAt (Bulletobj.transform);
		else
			Followcamera.transform.LookAt (Characterobj.transform);

		}
		
		public void Enablefinalbullet (){
		
		
		}

		void OnTriggerEnter(Collider col ){
		
		}
}
