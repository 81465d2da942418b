/// <summary>
/// This should be attached in the BOY as its default script,
///  so that when boy collide with puppy or bubble, level is completed
/// </summary>
using UnityEngine;

/// <summary>
/// Ends the level when the boy's trigger meets a "Puppy" or "Bubble" object; this object needs a
/// SpriteRenderer.
/// </summary>
public class BoyCollider : MonoBehaviour {

	public GameObject Celebrate;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == "Puppy" || other.tag == "Bubble")
		{	
			
			// Detaches the "Level Manager" object from its parent before the touched object is
			// destroyed, so it is not destroyed along with it.
			GameObject.Find("Level Manager").transform.parent = null;
			Destroy(other.gameObject);
			
			//instantiate "Celebrate" sprite, make boy invisible
			Vector3 obj_pos = new Vector3(transform.position.x + 0.9f, transform.position.y, transform.position.z);
			// The celebrate sprite spawns 0.9 units to the right of the boy, and the boy's own
			// sprite is then hidden.
			Instantiate (Celebrate, obj_pos, transform.rotation);
			gameObject.GetComponent<SpriteRenderer>().enabled = false;
			
			// Unlocking comes before the transition coroutine starts, so the next level is already
			// open when the menu loads.
			GC_LevelManager.lvlManager.UnlockNextLevel(GC_LevelManager.lvlManager.ActiveLevel);		
			StartCoroutine(GC_LevelManager.lvlManager.LoadTransitionMenu());
			
		}
	}
}
