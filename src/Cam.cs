/*
 * Moves the camera only along x: it follows a "Bubble"-tagged object if one exists, else a
 * "Puppy", else (while the level is not completed) heads back to the origin, snapping there on a
 * replay. Once a bubble is found, touch panning stays off for the rest of the scene. While panning
 * is on, a one-finger drag pans the view, and the result is clamped between x = 0 and the starting
 * x.
 */
using UnityEngine;



public class Cam : MonoBehaviour 
{	
	private GameObject target;
	private GameObject puppy;

	private Vector3 point;
	
	private float dampTime = 2f;
	private float dest;
	private Vector3 maxCamPos;
	
		
	Vector3 velocity = Vector3.zero;
	
	//camera-swipe
	private bool isScrollable;
	private bool swipeStarted;
	private Vector3 swipeStartPos;
	private Vector3 swipeEndPos;
	private Vector3 swipeDeltaPos;
	private float swipeStartTime;
	private float swipeEndTime;
	private float swipeDeltaTime;

	// Use this for initialization
	void Start () {
		dest = 0.5f;
		swipeStarted = false;
		isScrollable = true;
		// The start position is the right-hand limit for panning.
		maxCamPos = transform.position;
	}
	
	void Update() 
	{					
		target = GameObject.FindWithTag("Bubble");	
		puppy = GameObject.FindWithTag("Puppy");
		
		if (target) 
		{
			isScrollable = false;
			point = camera.WorldToViewportPoint(target.transform.position); 

			// World offset that would put the target at the viewport centre (dest 0.5, 0.5) at the
			// target's depth; only x matters, since y is reset below.
			Vector3 delta = target.transform.position - camera.ViewportToWorldPoint(new Vector3(dest, dest, point.z)); 
			
			Vector3 destination = transform.position + delta; 
			destination.y = transform.position.y;
			transform.position = Vector3.SmoothDamp(transform.position, destination, ref velocity, dampTime); 
		}
		
		else if (puppy) 
		{
			point = camera.WorldToViewportPoint(puppy.transform.position);
			
			Vector3 delta = puppy.transform.position - camera.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, point.z)); 
			
			Vector3 destination = transform.position + delta; 
			destination.y = transform.position.y;
			
			transform.position = Vector3.SmoothDamp(transform.position, destination, ref velocity, dampTime); 
		}
		else if (!GC_LevelManager.lvlManager.LevelCompleted)
		{
			if (GC_LevelManager.lvlManager.LevelReplayed)
			{
				transform.position = new Vector3(0, 0, transform.position.z);		
			}
			else
			{
				point = camera.WorldToViewportPoint(Vector2.zero);
				// The same offset with the world origin as target: zero minus the world point at
				// the viewport centre.
				Vector3 delta = -(camera.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, point.z))); 
				Vector3 destination = transform.position + delta;
				destination.y = transform.position.y;
				transform.position = Vector3.SmoothDamp(transform.position, destination, ref velocity, dampTime);
			}
			
		}
		
		if (isScrollable)
		{
			if (Input.touchCount > 0)
			{
				if(Input.GetTouch(0).phase == TouchPhase.Began)
				{
				
					// A touch ends the replay state, so the camera stops being snapped to x = 0
					// each frame and can be dragged.
					GC_LevelManager.lvlManager.LevelReplayed = false;		
					Vector2 swipeStartPointer = Input.GetTouch(0).position;
					swipeStartPos = Camera.main.ScreenToWorldPoint(new Vector3(swipeStartPointer.x,swipeStartPointer.y , 0f));
					
					swipeStartTime = Time.time;
					swipeStarted = true;	
				}				
			}
			
			if (swipeStarted)
			{			
				if(Input.touchCount > 0)
					if(Input.GetTouch(0).phase == TouchPhase.Moved)
					{
					
						Vector2 swipeEndPointer = Input.GetTouch(0).position;
						swipeEndPos = Camera.main.ScreenToWorldPoint(new Vector3(swipeEndPointer.x,swipeEndPointer.y , 0f));
						
						swipeEndTime = Time.time;
						
						// Start minus end, so dragging the finger left moves the camera right and
						// the scene follows the finger; the start point is kept through Moved
						// frames, so the offset covers the whole drag so far.
						swipeDeltaPos = swipeStartPos - swipeEndPos;	
						swipeDeltaTime = swipeEndTime - swipeStartTime;
							
						Vector3 destination = transform.position + new Vector3(swipeDeltaPos.x, 0, 0);
						
						// Smooth time grows with drag length, e.g. 0.5 s into a drag gives 2 × 0.5
						// = 1 s.
						transform.position = Vector3.SmoothDamp(transform.position, destination, ref velocity, dampTime * swipeDeltaTime);
					}
					
				else if(Input.touchCount > 0)
					if(Input.GetTouch(0).phase == TouchPhase.Stationary)
					{
					
						// Holding the finger still restarts the drag from its current point and
						// time.
						Vector2 swipeStartPointer = Input.GetTouch(0).position;
						swipeStartPos = Camera.main.ScreenToWorldPoint(new Vector3(swipeStartPointer.x,swipeStartPointer.y , 0f));
						swipeStartTime = Time.time;
					}
				
				else if(Input.touchCount > 0)
				if(Input.GetTouch(0).phase == TouchPhase.Ended)
					swipeStarted = false;
			}
			
			// Passing the right limit resets the whole position, y and z included, to the start
			// one.
			if (transform.position.x > maxCamPos.x)
			{
				transform.position = maxCamPos;
			}
			
			if(transform.position.x < 0)
			{
				transform.position = new Vector3(0, maxCamPos.y, maxCamPos.z);
			}
		}
	}
}
