/*
 * A tap on this object removes it, a Bubble entering its trigger takes on its velocity, and
 * contact with HObject, Adam or Puppy removes it.
 */
using UnityEngine;

public class Nav_BubblesTrigger : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Time.timeScale == 0) {
			return;
		}

		if (Input.touchCount > 0) {
			
			Ray ray=new Ray();
			RaycastHit2D hitInfo=new RaycastHit2D();
			// A second touch that is beginning is tested before the first, so only one touch is
			// raycast per frame.
			if(Input.touchCount>1 && Input.touches[1].phase == TouchPhase.Began)
			{
				ray=Camera.main.ScreenPointToRay(Input.GetTouch(1).position);
				hitInfo=Physics2D.GetRayIntersection(ray);
			}
			
			else if(Input.touches[0].phase == TouchPhase.Began)
			{
				ray=Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
				hitInfo=Physics2D.GetRayIntersection(ray);
			}
			
			// The hit is matched by equal position, not by object identity.
			if (hitInfo)
				if (hitInfo.collider.gameObject.transform.position == transform.position)
					Destroy(gameObject);
		}


	


	}



	void OnTriggerEnter2D(Collider2D other) 
	{ 
		if(other.tag=="Bubble")
			other.rigidbody2D.velocity = rigidbody2D.velocity;

		if(other.tag=="HObject"||other.tag=="Adam"||other.tag=="Puppy")
		{Destroy(gameObject);}
			
	}


}
