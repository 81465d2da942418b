/*
 * A Puppy- or Bubble-tagged object entering this trigger is replaced by a pibPrefab instance at
 * its position, and this object is removed; contact with an HObject only removes this object.
 */
using UnityEngine;

public class EmptyBubbleCollision : MonoBehaviour {

	public GameObject pibPrefab;
	private GameObject PIB;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	void OnTriggerEnter2D(Collider2D col) 
		
		{ 
		if( col.gameObject.tag == "Puppy" || col.gameObject.tag == "Bubble"){
			
			
			Destroy(col.gameObject);
			
			PIB = Instantiate(pibPrefab, new Vector2(col.transform.position.x, col.transform.position.y), Quaternion.identity) as GameObject;
			// The horizontal speeds of both objects add, e.g. 2 plus 1 gives 3, while the vertical
			// speed is this object's own.
			PIB.rigidbody2D.velocity = new Vector2(col.rigidbody2D.velocity.x+rigidbody2D.velocity.x, rigidbody2D.velocity.y);
			
			Destroy(gameObject);
		}
		else if(col.gameObject.tag == "HObject")
		{
			Destroy(gameObject);
		}
		
	}
}
