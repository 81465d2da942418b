/*
 * Each frame it first sets coins to 100 when health is at most 0 and the balance is below 100; for
 * example, 40 coins become 100. It then recolours the icons, refreshes the counters and handles
 * touches. Touching an item matches its name but does nothing here; only "mainMenue" leaves,
 * through the level manager's LoadStartMenu.
 */
using UnityEngine;

/// <summary>
/// Store screen script that mirrors the saved coin balance and power-up counts into GUI texts and
/// tints each item icon by affordability every frame.
/// </summary>
public class Store : MonoBehaviour {
	private int destroyCost=150;
	private int magnetCost=200;
	private int doubleCost=300;
	private int canCost=300;
	private int susageCost=100;

	// Use this for initialization
	void Start() {
		GameObject.Find ("totalCoins").guiText.text = "" + PlayerPrefs.GetInt ("Coins");
		GameObject.Find ("numOfDes").guiText.text = "" + PlayerPrefs.GetInt ("destroy");
		GameObject.Find ("numOfdouble").guiText.text = "" + PlayerPrefs.GetInt ("double");
		GameObject.Find ("numOfmag").guiText.text = "" + PlayerPrefs.GetInt ("magnet");
	}
	
	/// <summary>
	/// An icon turns tan when its cost is above the balance and white otherwise. After that, health
	/// of 80 or more makes can and sausage tan whatever they cost, and lower health makes them
	/// white. Example: balance 90 and health 50 leave the sausage white.
	/// </summary>
	public void demtIcons(){
		//	store icons

		int Balance = PlayerPrefs.GetInt ("Coins");
		Color activeColor = new Color32 (227, 200, 167, 255);
		Color disableColor = new Color32 (255, 255, 255, 255);
				
	
				// destroy store
				if (destroyCost > Balance) {
						GameObject.Find ("Disappear").renderer.material.color = activeColor;	
			print("step1");
				}
				else {
						GameObject.Find ("Disappear").renderer.material.color = disableColor;
				}
				//	mag store
				if (magnetCost > Balance) {
						GameObject.Find ("magnet").renderer.material.color = activeColor;	
			print("step2");
				}
				else {
						GameObject.Find ("magnet").renderer.material.color = disableColor;
				}
				//	double store
				if (doubleCost > Balance) {
						GameObject.Find ("double").renderer.material.color = activeColor;	
				}
				else {
						GameObject.Find ("double").renderer.material.color = disableColor;
				}
				//	sausage store
				if (susageCost > Balance) {
						GameObject.Find ("sausage").renderer.material.color = activeColor;	
				}
				else {
						GameObject.Find ("sausage").renderer.material.color = disableColor;
				}
				
				if (canCost > Balance) {
						GameObject.Find ("can").renderer.material.color = activeColor;	
				}
				else {
						GameObject.Find ("can").renderer.material.color = disableColor;
				}

				if ( GC_LevelManager.lvlManager.HealthIndicator >=80)
				{
						GameObject.Find ("can").renderer.material.color = activeColor;
						GameObject.Find ("sausage").renderer.material.color = activeColor;
				}
				else
				{
						GameObject.Find ("can").renderer.material.color = disableColor;
						GameObject.Find ("sausage").renderer.material.color = disableColor;
			
				}
		
	}
	
	void Update() {
				if (GC_LevelManager.lvlManager.HealthIndicator <= 0 && PlayerPrefs.GetInt ("Coins") < 100) {
						PlayerPrefs.SetInt ("Coins", 100);
				}
		// The icons and counters are redrawn every frame, so purchases made by the per-item scripts
		// show up without any extra signalling.
		demtIcons ();
		GameObject.Find ("totalCoins").guiText.text = "" + PlayerPrefs.GetInt ("Coins");
		GameObject.Find ("numOfDes").guiText.text = "" + PlayerPrefs.GetInt ("destroy");
		GameObject.Find ("numOfdouble").guiText.text = "" + PlayerPrefs.GetInt ("double");
		GameObject.Find ("numOfmag").guiText.text = "" + PlayerPrefs.GetInt ("magnet");


		if (Input.touchCount > 0) {
						Ray ray = new Ray ();
						RaycastHit2D hit = new RaycastHit2D ();
						// As on the other screens, only a touch that began this frame is raycast.
						if (Input.touches [0].phase == TouchPhase.Began) {
								ray = Camera.main.ScreenPointToRay (Input.GetTouch (0).position);
								hit = Physics2D.GetRayIntersection (ray);
						}
						if (hit) {
								switch (hit.collider.gameObject.name) {
								case "can":
										break;
								case "sausage":
										break;
								case "magnet":
										break;
								case "double":
										break;
								case "Disappear":
										break;
								case "mainMenue":
										print ("main menue");
										GC_LevelManager.lvlManager.LoadStartMenu ();
										break;
								}
						}
				}
		}

}
