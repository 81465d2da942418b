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
	
	// FixedUpdate is called once per physics step
	void FixedUpdate () {
		if(onSoap && PIB){
			// Velocity is added every physics step, so the push does not depend on the frame rate.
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
		// Only the last bubble that entered is tracked, and only its leaving stops the push.
		if(other.gameObject == PIB){
			onSoap = false;
		}
	}
}
