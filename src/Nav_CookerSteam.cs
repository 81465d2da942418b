/*
 * While the mouse is over this object with the left button held, the object named after it plus
 * "Steam" has its collider, sprite and animator turned on. Releasing the button over it, or
 * leaving it, turns all three off.
 */
using UnityEngine;

public class Nav_CookerSteam : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{

	}


	void OnMouseOver() {
		if(Input.GetMouseButton(0))
		{
			
			
			// The Steam object is looked up by name on every call, so it must exist and have all
			// three components.
			GameObject.Find(gameObject.name+"Steam").GetComponent<BoxCollider2D>().enabled=true;
			GameObject.Find(gameObject.name+"Steam").GetComponent<SpriteRenderer>().enabled=true;
			GameObject.Find(gameObject.name+"Steam").GetComponent<Animator>().enabled=true;
			
		}
		
		
		if(Input.GetMouseButtonUp(0))
		{
			
			GameObject.Find(gameObject.name+"Steam").GetComponent<BoxCollider2D>().enabled=false;
			GameObject.Find(gameObject.name+"Steam").GetComponent<SpriteRenderer>().enabled=false;
			GameObject.Find(gameObject.name+"Steam").GetComponent<Animator>().enabled=false;	

		}
	}
	
	void OnMouseExit()
	{	GameObject.Find(gameObject.name+"Steam").GetComponent<BoxCollider2D>().enabled=false;
		GameObject.Find(gameObject.name+"Steam").GetComponent<SpriteRenderer>().enabled=false;
		GameObject.Find(gameObject.name+"Steam").GetComponent<Animator>().enabled=false;
	}
	
}
