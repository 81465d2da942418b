/*
 * Lets a touch on this object spray bubbles, with sound. A touch that begins on it plays the audio
 * and launches one bubble. While that finger stays down, another bubble launches every
 * timerInterval seconds. Lifting the finger stops the audio. Each bubble gets a random velocity
 * offset and is destroyed after five seconds.
 */
using UnityEngine;

public class Nav_SoapGun : MonoBehaviour {

	private float timer;
	private float timerInterval = .3f;
	/// <summary>
	/// Base horizontal bubble speed; a bubble's x velocity is this plus a random value between
	/// rndXMin and rndXMax, so 2.5 + 0.2 gives 2.7.
	/// </summary>
	private float bubDirection = 2.5f;
	private float posOut = .5f;

	public GameObject bubblePrefab;

	public float rndXMin;
	public float rndXMax;
	public float rndYMin;
	public float rndYMax;
	private float rndX;
	private float rndY;

	private bool touched;
	private int touchId;
	private int fingerId;

	public bool Touched{
		get{return touched;}
	}

	// Use this for initialization
	void Start () {
		timer = timerInterval;
		// Any nonzero y in the rotation quaternion makes bubbles spawn on the other side and fly
		// the other way, so bubDirection 2.5 becomes -2.5.
		if(transform.rotation.y != 0.0f){
			bubDirection *= -1;
			posOut *= -1;
		}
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
		
			// A second touch that has just begun is checked before the first one.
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
			
			//If tap on the soap dispenser's nozzle, release soap
			if(hit && hit.collider.gameObject.name == name){
				fingerId = touchId;
				touched = true;
				// The first bubble launches only if the sound isn't already playing.
				if(!audio.isPlaying){
					audio.Play();
					GameObject bubble = (GameObject)Instantiate(bubblePrefab, new Vector2(transform.position.x + posOut,transform.position.y), Quaternion.identity);
					rndX = Random.Range(rndXMin,rndXMax);
					rndY = Random.Range(rndYMin,rndYMax);
					bubble.rigidbody2D.velocity = new Vector2(bubDirection + rndX,1.5f + rndY);
					Destroy(bubble, 5.0f);
				}
			}
		}
		
		//While press and hold, keep releasing bubble
		if(touched){
			if(Input.GetTouch(fingerId).phase == TouchPhase.Stationary || Input.GetTouch(fingerId).phase == TouchPhase.Moved){
				timer -= Time.deltaTime;
				// With the 0.3 interval, a one-second hold launches about three more bubbles.
				if(timer < 0.0f){
					timer = timerInterval;
					GameObject bubble = (GameObject)Instantiate(bubblePrefab, new Vector2(transform.position.x + posOut,transform.position.y), Quaternion.identity);
					rndX = Random.Range(rndXMin,rndXMax);
					rndY = Random.Range(rndYMin,rndYMax);
					bubble.rigidbody2D.velocity = new Vector2(bubDirection + rndX,1.5f + rndY);
					Destroy(bubble, 5.0f);
				}
			}
		}

		//If release finger, stop releasing bubble
		if(touched){
			if(Input.GetTouch(fingerId).phase == TouchPhase.Ended || Input.GetTouch(fingerId).phase == TouchPhase.Canceled){
				audio.Stop();
				touched = false;
			}
		}

		//Switch the tracked finger when touches change
		if(touched && Input.touchCount > 1){
			// When touch 0 ends, the remaining finger is read at index 0.
			if(Input.touches[0].phase == TouchPhase.Ended){
				fingerId = 0;
			}
			if (Input.touches[0].phase == TouchPhase.Began && Input.touches[1].phase == TouchPhase.Stationary){
				fingerId = 1;
			}
		}
	}
}
