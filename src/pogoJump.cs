using UnityEngine;
using System.Collections;

/// <summary>
/// After touching an "HObject", it adds speed to the upward velocity on each physics step for
/// jumpDuration seconds.
/// </summary>
public class pogoJump : MonoBehaviour {
	
	private float jumpingTime;
	private bool animationOn;
	private bool jumped;
	public float speed;
	public float jumpDuration;
	
	private float timer=0;
	// Use this for initialization
	void Start () 
	{
		jumpingTime = 0.8f;
		animationOn = false;
		jumped = false;
		// The timer is set from jumpDuration here, because a field initializer cannot read the
		// inspector value.
		timer = jumpDuration;
	}
	
	// Update is called once per frame
	void FixedUpdate () 
	{
		if(jumped)
		{
			timer-=Time.deltaTime;
			// The boost stacks each step; for example, speed 0.5 over ten steps adds 5 to vertical
			// velocity.
			rigidbody2D.velocity = rigidbody2D.velocity + new Vector2(0,speed);
			if(timer<0)
			{
				timer = jumpDuration;
				jumped = false;
			}
		}
		if(animationOn)
		{
			// This starts a new 0.4 s stop coroutine on every physics step while animationOn is
			// true, so several can be running at once.
			StartCoroutine(StopJumpAnimation());
		}
	}
	
	void OnCollisionEnter2D(Collision2D other)
	{
		if(other.gameObject.tag == "HObject")
		{
			Debug.Log("" + jumpingTime);
			GetComponent<Animator>().enabled = true;
			animationOn = true;
			jumped = true;
		}
	}
	
	IEnumerator StopJumpAnimation()
	{
		yield return new WaitForSeconds(0.4f);
		GetComponent<Animator>().enabled = false;		
		animationOn = false;
	}
}
