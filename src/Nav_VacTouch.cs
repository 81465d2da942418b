using UnityEngine;

public class Nav_VacTouch : MonoBehaviour {

	private AudioSource onSound;
	private AudioSource offSound;

	public Sprite Off;
	public Sprite On;
	
	private bool touched;
	private int touchId;
	private int fingerId;
	// Use this for initialization
	void Start () {
		//Initialize sounds
		onSound = GetComponents<AudioSource>()[0];
		offSound = GetComponents<AudioSource>()[1];
	}
	
	// Update is called once per frame
	void Update () {
		// Stop all action Update() when paused
		if (Time.timeScale == 0.0f) {
			return;
		}

		// Input touch
		if (Input.touchCount > 0 ){
			Ray touch = new Ray();
			RaycastHit2D hit = new RaycastHit2D();
			
			if((Input.touchCount > 1 && Input.touches[1].phase == TouchPhase.Began)){
				touch = Camera.main.ScreenPointToRay(Input.GetTouch(1).position);
				hit = Physics2D.GetRayIntersection(touch);
				touchId = 1;
			}
			else if (Input.touches[0].phase == TouchPhase.Began){
				touch = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
				hit = Physics2D.GetRayIntersection(touch);
				touchId = 0;
			}
			
			//If tap, activate vac on
			if(hit && hit.collider.gameObject.name == name){
				fingerId = touchId;
				touched = true;
				//Enable the range collider
				GameObject.Find(name + "Range").GetComponent<BoxCollider2D>().enabled = true;
				
				//Controlling the sounds
				if(offSound.isPlaying){
					offSound.Stop();
				}
				if(!onSound.isPlaying){
					onSound.Play();
				}
				
				//Change vac sprite to its on state
				gameObject.GetComponent<SpriteRenderer>().sprite = On;
				
				//Keep the dust effect on with the animation
				GameObject.Find(name + "Effect").GetComponent<SpriteRenderer>().enabled = true;
				GameObject.Find(name + "Effect").GetComponent<Animator>().enabled = true;
			}
		}

		//If you keep the vac on
		if(touched){
			if(Input.GetTouch(fingerId).phase == TouchPhase.Stationary || Input.GetTouch(fingerId).phase == TouchPhase.Moved){
				//Keep the range collider active
				GameObject.Find(name + "Range").GetComponent<BoxCollider2D>().enabled = true;
			}
		}
		
		//When you release the vac
		if(touched){
			// On release, the collider, sprite, sound and dust effect are all switched back
			// together, so the vac cannot stay half on.
			if(Input.GetTouch(fingerId).phase == TouchPhase.Ended || Input.GetTouch(fingerId).phase == TouchPhase.Canceled){
				//Disable the collider
				GameObject.Find(name + "Range").GetComponent<BoxCollider2D>().enabled = false;
				
				//Change sprite back to off
				gameObject.GetComponent<SpriteRenderer>().sprite = Off;
				
				//Control sounds
				onSound.Stop();
				offSound.Play();
				
				//Disable dust effect
				GameObject.Find(name + "Effect").GetComponent<SpriteRenderer>().enabled = false;
				GameObject.Find(name + "Effect").GetComponent<Animator>().enabled = false;

				touched = false;
			}
		}

		// Touch indices shift when touches end or begin, so the tracked index is remapped.
		if(touched){
			if(Input.touchCount > 1 ){
				if(Input.touches[0].phase == TouchPhase.Ended){
					fingerId = 0;
				}
				if (Input.touches[0].phase == TouchPhase.Began && Input.touches[1].phase == TouchPhase.Stationary){
					fingerId = 1;
				}
			}
		}
	}
}
