using UnityEngine;

/// <summary>
/// Spawns an explosion effect where the rocket hits an "HObject"; the rocket itself is left in
/// place.
/// </summary>
public class rocketExplode : MonoBehaviour {
	
	public GameObject explodeEffect;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnCollisionEnter2D(Collision2D other)
	{
		if(other.gameObject.tag == "HObject")
		{
			Debug.Log("okok");
			// The field is overwritten with the spawned copy, so later hits clone that instance
			// rather than the prefab.
			explodeEffect = Instantiate (explodeEffect, transform.position, Quaternion.identity) as GameObject;
		}
	}
}
