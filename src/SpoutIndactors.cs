using UnityEngine;

public class SpoutIndactors : MonoBehaviour {
	
	void OnGUI() {

		// The two boxes sit side by side and need GC_LevelManager.lvlManager to be set.
		GUI.Box (new Rect (10, 10, 100, 90), "Health " + GC_LevelManager.lvlManager.HealthIndicator);
		GUI.Box (new Rect (110, 10, 100, 90), "Boring " + GC_LevelManager.lvlManager.BoringIndicator);

	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
