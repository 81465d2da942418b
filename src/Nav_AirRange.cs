using UnityEngine;

public class Nav_AirRange : MonoBehaviour {

	public float vUp = 0;
	public float vRight = 0;
	public float Direction = 0;

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}


	void OnTriggerEnter2D(Collider2D other) 
	
	{ 
		if (other.gameObject.tag == "Bubble") 
		{
			other.rigidbody2D.velocity += new Vector2(vRight,vUp)*Direction;	
			// The collider turns off after the first bubble, so each range pushes only once.
			GetComponent<BoxCollider2D>().enabled =false;
		}

	}



}
