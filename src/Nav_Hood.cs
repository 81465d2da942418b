/*
 * Switches a hood on and off by touch, like a held button. A touch beginning on an object of this
 * name enables "Range" collision, swaps in the On sprite, shows the "Effect" animation, turns
 * "Wings" and plays the first AudioSource. Releasing swaps back to Off, hides the effect and plays
 * the second AudioSource. fingerId holds the index of the tracked touch.
 */
using UnityEngine;

public class Nav_Hood : MonoBehaviour {

	AudioSource onSound;
	AudioSource offSound;
	
	public Sprite Off;
	public Sprite On;


	private bool touched=false;
	private int touchId;
	private int fingerId;
	void Start () 
	{
		// The object needs at least two AudioSource components in this order: the on sound first,
		// then the off sound.
		onSound =GetComponents<AudioSource>()[0];
		offSound =GetComponents<AudioSource>()[1];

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
				// The off sound is stopped so that it does not play over the on sound when the
				// hood is pressed again quickly.
				if(offSound.isPlaying)offSound.Stop();
				if(!onSound.isPlaying)onSound.Play();

				gameObject.GetComponent<SpriteRenderer>().sprite=On;
				GameObject.Find(gameObject.name+"Effect").GetComponent<SpriteRenderer>().enabled=true;
				GameObject.Find(gameObject.name+"Effect").GetComponent<Animator>().enabled=true;

				
				GameObject.Find(gameObject.name+"Wings").transform.Rotate(new Vector3(0,0,15));
				
			}
		}

			// While the tracked touch moves or rests, the range collider stays on and the wings
			// turn 15 degrees per frame.
			if(touched)
			{
				if(Input.GetTouch(fingerId).phase == TouchPhase.Moved || Input.GetTouch(fingerId).phase == TouchPhase.Stationary)
				{GameObject.Find(gameObject.name+"Range").GetComponent<BoxCollider2D>().enabled=true;
					GameObject.Find(gameObject.name+"Wings").transform.Rotate(new Vector3(0,0,15));}
			}
			
			
			
			if(touched)
			{
				if(Input.GetTouch(fingerId).phase == TouchPhase.Ended || Input.GetTouch(fingerId).phase == TouchPhase.Canceled)
				{
					GameObject.Find(gameObject.name+"Range").GetComponent<BoxCollider2D>().enabled=false;
					gameObject.GetComponent<SpriteRenderer>().sprite=Off;
					onSound.Stop();
					offSound.Play();
					GameObject.Find(gameObject.name +"Effect").GetComponent<SpriteRenderer>().enabled=false;
					GameObject.Find(gameObject.name +"Effect").GetComponent<Animator>().enabled=false;
					

						
						
						touched=false;
					}
			}

			// When touch 0 ends, the tracked touch shifts to index 0 on the next frame, and a new
			// touch 0 beside a moving touch 1 moves tracking to index 1.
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
