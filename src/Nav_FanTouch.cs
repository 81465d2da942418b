/*
 * Runs a fan from touch. A touch beginning on an object with this name turns on the "Range"
 * object's collider, sprite and animator, plays the sound and turns "Anim" by 15 degrees. The
 * index of that touch is kept in fingerId. While that touch moves or rests, the fan keeps turning;
 * when it ends or is cancelled, everything is switched off.
 */
using UnityEngine;

public class Nav_FanTouch : MonoBehaviour {
	
	private bool touched=false;
	private int touchId;
	private int fingerId;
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
			// A second touch that is beginning wins over the first, and touchId records which
			// index was raycast.
			if(Input.touchCount>1 && Input.touches[1].phase == TouchPhase.Began)
			{
				ray=Camera.main.ScreenPointToRay(Input.GetTouch(1).position);
				hitInfo=Physics2D.GetRayIntersection(ray);
				touchId = 1;
			}
			
			else if(Input.touches[0].phase == TouchPhase.Began)
			{
				ray=Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
				hitInfo=Physics2D.GetRayIntersection(ray);
				touchId = 0;
			}


			if(hitInfo&&hitInfo.collider.gameObject.name == gameObject.name)
			
			{
				fingerId = touchId;
				touched=true;
				
				
				GameObject.Find(gameObject.name+"Range").GetComponent<BoxCollider2D>().enabled =true;
				GameObject.Find(gameObject.name+"Range").GetComponent<SpriteRenderer>().enabled=true;
				GameObject.Find(gameObject.name+"Range").GetComponent<Animator>().enabled=true;

				
				if(!audio.isPlaying){audio.Play();}

				
				GameObject.Find(gameObject.name+"Anim").transform.Rotate(new Vector3(0,0,15));
				
			}
			if(touched)
			{
				// The rotation is 15 degrees per frame, so the spin speed follows the frame rate.
				if(Input.GetTouch(fingerId).phase == TouchPhase.Moved || Input.GetTouch(fingerId).phase == TouchPhase.Stationary)
				{GameObject.Find(gameObject.name+"Range").GetComponent<BoxCollider2D>().enabled=true;
					GameObject.Find(gameObject.name+"Anim").transform.Rotate(new Vector3(0,0,15));
					if(!audio.isPlaying){audio.Play();}
					}
			}
			
			
			
			if(touched&&(Input.touches[fingerId].phase == TouchPhase.Ended || Input.touches[fingerId].phase == TouchPhase.Canceled))
			{
				GameObject.Find(gameObject.name+"Range").GetComponent<BoxCollider2D>().enabled=false;
				GameObject.Find(gameObject.name+"Range").GetComponent<SpriteRenderer>().enabled=false;
				GameObject.Find(gameObject.name+"Range").GetComponent<Animator>().enabled=false;
				audio.Stop();
				
				
				touched=false;
				
			}

			// fingerId is an index into the touch list. When touch 0 ends, the tracked touch moves
			// to index 0 on the next frame, and a new touch 0 beside a moving touch 1 hands
			// tracking to index 1.
			if(touched&&Input.touchCount>1)
			{
				if(Input.touches[0].phase==TouchPhase.Ended)
				{
					fingerId = 0;
				}
				if(Input.touches[0].phase==TouchPhase.Began&&Input.touches[1].phase==TouchPhase.Moved)
				{
					fingerId = 1;
				}

			}

		}


		
		
	}
}
