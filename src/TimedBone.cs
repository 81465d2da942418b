using UnityEngine;

/// <summary>
/// Both OnTriggerEnter2D and the audio.clip it plays depend on this AudioSource.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class TimedBone : MonoBehaviour {
	public float timeInterval;
	// Use this for initialization
	void Start () {
		// The bone removes itself after timeInterval seconds if it is never collected; a value of
		// zero removes it at the end of the frame.
		Destroy (this.gameObject, timeInterval);
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnTriggerEnter2D(Collider2D other){
		if (other.tag == "Bubble") {
						// PlayClipAtPoint is used so the sound keeps playing after this object is
						// destroyed.
						AudioSource.PlayClipAtPoint (audio.clip, transform.position);
						GC_LevelManager.lvlManager.CurrBones++;
						Destroy (this.gameObject);
				}
		
	}	
}
