using UnityEngine;

/// <summary>
/// The bone's own AudioSource clip is used as the pickup sound.
/// </summary>
[RequireComponent(typeof(AudioSource))]

public class EatBone : MonoBehaviour {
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
		if (other.tag == "Bubble" || other.tag == "Puppy")
		{	
			// PlayClipAtPoint is used so the sound outlives this object, which is destroyed just
			// below.
			AudioSource.PlayClipAtPoint(this.audio.clip, transform.position);
			GC_LevelManager.lvlManager.CurrBones++;
			Destroy(gameObject);
		}
	}
}
