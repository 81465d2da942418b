/*
 * Spawns an EmptyBubblePrefab copy, launched with initVelocity, when a touch begins on an object
 * with this one's name; nothing happens while time scale is 0.
 */
using UnityEngine;

public class ExtraBubble : MonoBehaviour
{
	public GameObject EmptyBubblePrefab;
	public float initVerticalVel, initHorizontalVel;
	private Vector2 initVelocity;
	
	// Use this for initialization
	void Start () 
	{
		initVelocity = Vector2.up * initVerticalVel + Vector2.right * initHorizontalVel;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Time.timeScale != 0 && Input.touchCount > 0)
		{
			Ray ray = new Ray();
			RaycastHit2D raycast = new RaycastHit2D();
			
			// A newly begun second touch is checked before the first one.
			if (Input.touchCount > 1 && Input.touches[1].phase == TouchPhase.Began)
			{
				ray = Camera.main.ScreenPointToRay(Input.GetTouch(1).position);
				raycast = Physics2D.GetRayIntersection(ray);
			}
			
			else if (Input.touches[0].phase == TouchPhase.Began)
			{
				ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
				raycast = Physics2D.GetRayIntersection(ray);
			}
		
			// The default RaycastHit2D has no collider and tests false, so frames without a new
			// touch spawn nothing.
			if ( raycast && raycast.collider.gameObject.name == gameObject.name)
			{
				GameObject bubble = Instantiate(EmptyBubblePrefab, new Vector2(transform.position.x + 1, transform.position.y + 0.5f), Quaternion.identity) as GameObject;
				bubble.rigidbody2D.velocity = initVelocity;
			}
		}
	}
}
