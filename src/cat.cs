/*
 * Walks the cat 0.03 units per frame, turning it and flipping its x scale every timerInterval
 * seconds while its Animator runs; touching a bubble stops the animation and shows the jumping
 * sprite.
 */
using UnityEngine;

public class cat : MonoBehaviour {
	
	int direction;
	public float timerInterval;
	private float timer;
	public int vUp;
	public int vRight;
	public Sprite jumping;
	
	// Use this for initialization
	void Start () 
	{
		direction = 1;	
		// Overrides any inspector value, so the cat always turns every 2 s.
		timerInterval = 2.0f;
		timer = timerInterval;
	}
	
	void OnTriggerEnter2D(Collider2D other)
	{	
		GameObject obj = other.gameObject;
		if(obj.tag == "Bubble")
		{
			float dif = obj.gameObject.transform.position.x - gameObject.transform.position.x;
			// Jumps only when the bubble lies ahead in the walk direction.
			if(dif < 0 && direction == -1 || dif > 0 && direction == 1)
			{
				rigidbody2D.velocity = Vector2.up * vUp + Vector2.right * vRight;	
			}
			GetComponent<SpriteRenderer>().sprite = jumping;
			GetComponent<Animator>().enabled = false;
			
			timer+= Time.deltaTime;
		}
		else
		{	
			GetComponent<Animator>().enabled = true;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		timer-=Time.deltaTime;
		Vector2 pos = transform.position;
		pos.x += direction*0.03f;
		transform.position = pos;
		
		if(timer <0 && GetComponent<Animator>().enabled == true)
		{
			timer = timerInterval;
			direction = -direction;
			Vector2 scale = transform.localScale;
			scale.x = scale.x*-1;
			transform.localScale = scale;
		}
	}
}
