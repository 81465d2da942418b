using UnityEngine;

public class Puppy : MonoBehaviour {

// Use this for initialization


	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {


	}
	void OnTriggerEnter2D(Collider2D other){
		// Calls into the object named "flash", which must exist, and then the item removes itself.
		if (other.tag == "ground") {
			GameObject.Find ("flash").GetComponent<fadingOut> ().activateFlashWithchar ();
			Destroy (this.gameObject);
		}
	}
}
