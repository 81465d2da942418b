/*
 * Fires a bullet copy up and left of the launcher, tilted 20 degrees, moving straight up at
 * initVerVelocity and destroyed after destructionTime seconds.
 */
using UnityEngine;

public class RocketLauncher : MonoBehaviour {
	
	public GameObject bullet;
	public float initVerVelocity;
	public float destructionTime;
	
	public float launchingTime;
	private float timerCounter;
	
	private GameObject missle;
	
	// Use this for initialization
	void Start () 
	{
		// The first shot comes after half the interval, e.g. launchingTime 4 fires at 2 s, 6 s, 10
		// s.
		timerCounter = launchingTime/2;
	}
	
	// Update is called once per frame
	void FixedUpdate () {	
		timerCounter -= Time.deltaTime;
		if (timerCounter < 0)
		{
			missle = Instantiate(bullet, new Vector2(transform.position.x-1f,transform.position.y + 1f), Quaternion.identity) as GameObject;
			missle.transform.Rotate(0f, 0f, 20f);
			missle.rigidbody2D.velocity = new Vector2( 0, initVerVelocity);
			Destroy(missle, destructionTime);
			timerCounter = launchingTime;
		}
	}
}
