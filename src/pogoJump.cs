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
	private int stopsPending;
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
			// One 0.4 s stop coroutine a landing; only the last one pending turns the animation off.
			animationOn = false;
			stopsPending++;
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
		stopsPending--;
		if(stopsPending == 0) GetComponent<Animator>().enabled = false;		
	}
}
