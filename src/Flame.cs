/*
 * Blinks a hazard: sprite and box collider are on for onTimer seconds, then off for offTimer
 * seconds, repeating endlessly as each coroutine starts the other after its wait.
 */
using UnityEngine;
using System.Collections;

public class Flame : MonoBehaviour {
	public float onTimer;
	public float offTimer;
	// Use this for initialization
	void Start () 
	{
		StartCoroutine(switchOn());
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	
	}
	
	IEnumerator switchOn()
	{
		GetComponent<SpriteRenderer>().enabled = true;
		GetComponent<BoxCollider2D>().enabled = true;
		
		yield return new WaitForSeconds(onTimer);
		StartCoroutine(switchOff());
	}
	
	IEnumerator switchOff()
	{
		GetComponent<SpriteRenderer>().enabled = false;
		GetComponent<BoxCollider2D>().enabled = false;	
				
		yield return new WaitForSeconds(offTimer);
		StartCoroutine(switchOn());
	}
}
