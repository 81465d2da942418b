using UnityEngine;

public class Nav_Sponge : MonoBehaviour {

	private bool touched;
	private int touchId;
	private int fingerId;

	public float limit;
	public bool onShelf;

	//bool to make soap blob disappear
	private bool squeezed;
	private bool faded;
	private float OpacityTimer;
	private float alpha;

	private Vector3 newScale;
	private Vector3 initScale;

	// Use this for initialization
	void Start () {
		OpacityTimer = 4.0f;
		alpha = 1.0f;

		//To keep track of initial local scale of the soap
		initScale = GameObject.Find(name + "Soap").transform.localScale;
	}
	
	// Update is called once per frame
	void Update () {
		// Stop all action Update() when paused
		if (Time.timeScale == 0.0f) {
			return;
		}

		//Disappearance of soap
		if(squeezed){
			OpacityTimer -= Time.deltaTime;
			//Decrease opacity in definite interval
			if(OpacityTimer < 0.0f){
				alpha -= .2f;
				OpacityTimer = .1f;
			}
			//Set color of soap
			if(alpha > -.1){
				GameObject.Find(name + "Soap").GetComponent<SpriteRenderer>().color = new Color(1.0f,1.0f,1.0f,alpha);
				faded = true;
			}
			//Equalize values before changing values again. 
				else if(faded){
				
				//Return back scale of soap to its initial value
				newScale = initScale;
				GameObject.Find(name + "Soap").transform.localScale = newScale;

				//Return back opacity to 100% 
				GameObject.Find(name + "Soap").GetComponent<SpriteRenderer>().color = new Color(1.0f,1.0f,1.0f,1.0f);

				//Disable soap blob from view, and its collider with it
				GameObject.Find(name + "Soap").GetComponent<SpriteRenderer>().enabled = false;
				GameObject.Find(name + "Soap").GetComponent<BoxCollider2D>().enabled = false;
				
				faded = false;
				squeezed = false;
				OpacityTimer = 4.0f;
				alpha = 1.0f;
			}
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
			
			//When tapped, bring out the soap
			if(hit && hit.collider.gameObject.name == name){
				fingerId = touchId;
				touched = true;

				//Stop a fade still running and show the soap whole again
				squeezed = false;
				OpacityTimer = 4.0f;
				alpha = 1.0f;
				GameObject.Find(name + "Soap").GetComponent<SpriteRenderer>().color = new Color(1.0f,1.0f,1.0f,1.0f);

				//Bring out the soap blob and enable the collider to allow rigid body action
				newScale = GameObject.Find(name + "Soap").transform.localScale;
				GameObject.Find(name + "Soap").GetComponent<BoxCollider2D>().enabled = true;
				GameObject.Find(name + "Soap").GetComponent<SpriteRenderer>().enabled = true;

				//Increase the scale of soap on the map. Does not pertain to actual game
				if(onShelf){
					if(newScale.y < limit){
						newScale.y += .03f;
						GameObject.Find(name + "Soap").transform.localScale = newScale;
					}
				}
				else{
					if(newScale.x < limit){
						newScale.x += .03f;
						GameObject.Find(name + "Soap").transform.localScale = newScale;
					}
				}
			}
		}

		//Hold on Soap
		if(touched){
			if(Input.GetTouch(fingerId).phase == TouchPhase.Stationary || Input.GetTouch(fingerId).phase == TouchPhase.Moved){
				
				//Keep the collider of the soap
				GameObject.Find(name + "Soap").GetComponent<BoxCollider2D>().enabled = true;
				
				//Increase the scale of soap on the map. Does not pertain to actual game
				if(onShelf){
					if(newScale.y < limit){
						newScale.y += .03f;
						GameObject.Find(name + "Soap").transform.localScale = newScale;
					}
				}
				else{
					if(newScale.x < limit){
						newScale.x += .03f;
						GameObject.Find(name + "Soap").transform.localScale = newScale;
					}
				}
			}
		}
	
		//Release Soap
		if(touched){
			if(Input.GetTouch(fingerId).phase == TouchPhase.Ended || Input.GetTouch(fingerId).phase == TouchPhase.Canceled){
				//Stop the action
				touched = false;

				//Start fade out
				squeezed = true;
			}
		}
		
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
