using UnityEngine;

public class Nav_SoapMove : MonoBehaviour {

	//Velocities will follow the limit values on the soap touch system
	public float vUp;
	public float vRight;

	//Direction will only try to suck the bubble on both sides
	public float Direction;

	//Will track if bubble is colliding the soap trigger
	private bool onSoap;

	//To calculate for the bubble that will be acted upon
	private GameObject PIB;

	// Use this for initialization
	void Start () {
		onSoap = false;
	}
	
	// Update is called once per frame
	void Update () {
		if(onSoap && PIB){
			// Velocity is added every frame, so the push builds up faster at higher frame rates.
			PIB.rigidbody2D.velocity += new Vector2(vRight,vUp) * Direction;
		}
	}

	//Test for collision
	void OnCollisionEnter2D(Collision2D other){
		if(other.gameObject.tag == "Bubble"){
			PIB = other.gameObject;
			onSoap = true;
		}
	}

	//Stop test for collision
	void OnCollisionExit2D(Collision2D other){
		// Only the last bubble that entered is tracked, and any bubble leaving stops the push.
		if(other.gameObject.tag == "Bubble"){
			onSoap = false;
		}
	}
}
