/*
 * Runs the in-game HUD and its touch buttons. Start picks one of two camera layouts from the
 * "PrefHand" preference. Each frame it copies the power-up counts from PlayerPrefs into GUI texts
 * and tints the destroy button. On a new touch it sends the touched object's name through a
 * switch. Pause sets Time.timeScale to 0, which blocks the replay and power-up cases until play
 * sets it back to 1. Power-ups spend a saved count and set a flag on GC_LevelManager.lvlManager; a
 * coroutine clears the magnet flag again after 3 seconds.
 */
using UnityEngine;
using System.Collections;

public class Btn_Gameplay : MonoBehaviour {
	private Transform pauseMenu;
	private Transform UISystem;
	public Sprite pauseOn;
	public Sprite replayOn;
	public Sprite goldenBone;
	/// <summary>
	/// The pause button's sprite at scene start, kept so that play and the check at the end of
	/// Update can put it back.
	/// </summary>
	private Sprite old;
	void Start() {
		pauseMenu = GameObject.Find ("pauseMenu").transform;
		UISystem = GameObject.Find("UISystem").transform;
		old = GameObject.Find ("pause").GetComponent<SpriteRenderer> ().sprite;
		// With PrefHand equal to 1, the second camera and its AudioListener replace the first, the
		// pause menu and double button turn 180 degrees about Y, and UISystem moves to z = 5;
		// otherwise Level Manager is parented to the first camera at its local origin, so it
		// follows that camera.
		if (PlayerPrefs.GetInt ("PrefHand") == 1) {
			GameObject.Find ("Main Camera1").GetComponent<Camera>().enabled=false;
			GameObject.Find ("Main Camera1").GetComponent<AudioListener>().enabled=false;
			GameObject.Find ("Main Camera2").GetComponent<Camera>().enabled=true;
			GameObject.Find ("Main Camera2").GetComponent<AudioListener>().enabled=true;
			pauseMenu.Rotate (0, 180, 0);
			GameObject.Find("double").transform.Rotate(0,180,0);
			UISystem.position = new Vector3(UISystem.position.x, UISystem.position.y, 5 );
		}
		else{
		GameObject.Find ("Level Manager").transform.parent = GameObject.Find ("Main Camera1").transform;
			GameObject.Find ("Level Manager").transform.localPosition = new Vector3(0,0,0);
		}
	}
	
	// Update is called once per frame
	void Update () {
			// Counts are read from PlayerPrefs every frame, so any charge spent or bought shows on
			// the next frame.
			GameObject.Find ("numDes").guiText.text = "" + PlayerPrefs.GetInt ("destroy");
			GameObject.Find ("numDouble").guiText.text = "" + PlayerPrefs.GetInt ("double");
			GameObject.Find ("numMag").guiText.text = "" + PlayerPrefs.GetInt ("magnet");

		       // The destroy button is white while any object tagged "enemy" exists and tan while
		       // none does.
		       if( GameObject.FindGameObjectWithTag("enemy") != null){
			Color activeColor = new Color32 (255, 255, 255, 255);
			GameObject.Find ("destroy").renderer.material.color = activeColor;
		}
		else{
				Color disableColor = new Color32 (227, 200, 167, 255);
				GameObject.Find ("destroy").renderer.material.color = disableColor;
			}
		if (Input.touchCount > 0) {

			// hit keeps its default value, which has no collider and tests false, unless the first
			// finger began touching this frame, so a held or moving finger never fires a button
			// twice.
			Ray ray = new Ray ();
			RaycastHit2D hit = new RaycastHit2D ();
			if (Input.touches [0].phase == TouchPhase.Began) {
				ray = Camera.main.ScreenPointToRay (Input.GetTouch (0).position);
				hit = Physics2D.GetRayIntersection (ray);
			}
			if (hit) {
				switch (hit.collider.gameObject.name) {

				case "pause":{
						// Pause works only while time runs: it centres the menu on the camera's x
						// and y, keeps the menu's own z, shows the pressed sprite and stops scaled
						// time.
						if(Time.timeScale !=0){
					pauseMenu.position = new Vector3 (Camera.main.transform.position.x, Camera.main.transform.position.y, pauseMenu.position.z);
					GameObject.Find ("pause").GetComponent<SpriteRenderer> ().sprite = pauseOn;
				    Time.timeScale = 0f;		
						}
						}
					break;
				case "replay":{
						// Replay detaches Level Manager from the camera before it sets off the
						// flash effect with 0.2.
						if(Time.timeScale !=0){
						GameObject.Find ("Level Manager").transform.parent = null;
						GameObject.Find ("replay").GetComponent<SpriteRenderer> ().sprite = replayOn;
						GameObject.Find ("flash").GetComponent<fadingOut>().activateFlash(0.2f);
						}
				           }break;
					case "double":{
								if(Time.timeScale !=0){
									print ("double");
									// A charge is spent only when the count is above 0 and the
									// double flag is not set yet, so a second press while it is
									// active costs nothing; every "bone"-tagged object then shows
									// goldenBone.
									if(PlayerPrefs.GetInt("double")>0){
									int co=PlayerPrefs.GetInt("double");
							if(co>0){
							if (!GC_LevelManager.lvlManager.DoubleActivated) {
									GC_LevelManager.lvlManager.DoubleActivated = true;
											print ("double  " + GC_LevelManager.lvlManager.DoubleActivated);
													PlayerPrefs.SetInt("double",--co);
											GameObject[] bones = GameObject.FindGameObjectsWithTag ("bone");
												foreach (GameObject b in bones) {
													b.GetComponent<SpriteRenderer> ().sprite = goldenBone;
												}
											}
												}
										}
										}
								}
							break;
						case "magnet":
							if(Time.timeScale !=0){
							// Magnet also needs a "Bubble"-tagged object in the scene.
							// WaitForSeconds counts scaled time, so pausing holds back the
							// 3-second reset.
							if (GameObject.FindGameObjectWithTag ("Bubble") && PlayerPrefs.GetInt("magnet")>0) {
							print ("magnet");
									int	co=PlayerPrefs.GetInt("magnet");
								if(co>0){
								if (!GC_LevelManager.lvlManager.MagnetActivated) {
									GC_LevelManager.lvlManager.MagnetActivated = true;
										print("magnet active or not "+GC_LevelManager.lvlManager.MagnetActivated);
									PlayerPrefs.SetInt("magnet",--co);
									StartCoroutine (this.ResetMagnet (3));
										}	
											}	
								}
							}
							break;
						case "destroy":
						if(Time.timeScale !=0){
								// Destroy needs both a charge and at least one enemy; with no
								// enemy it only tints the button tan and spends nothing.
								if(PlayerPrefs.GetInt("destroy")>0){
							if(GameObject.FindGameObjectWithTag("enemy") != null){
									
									Color activeColor = new Color32 (255, 255, 255, 255);
									GameObject.Find ("destroy").renderer.material.color = activeColor;
								
								int co=PlayerPrefs.GetInt("destroy");
										if(co>0){
									
									if (!GC_LevelManager.lvlManager.DestroyActivated) {
										GC_LevelManager.lvlManager.DestroyActivated = true; 
											print("Destroy active or not "+GC_LevelManager.lvlManager.DestroyActivated);
												
											PlayerPrefs.SetInt("destroy",--co);}	
												}
									}		
							else{
									Color disableColor = new Color32 (227, 200, 167, 255);
									GameObject.Find ("destroy").renderer.material.color = disableColor;
								}
									}
							}
							break;

					// Play resumes time, puts back the normal pause sprite and parks the menu at y
					// = 50.
					case "play":{
						Time.timeScale = 1f;
						GameObject.Find ("pause").GetComponent<SpriteRenderer> ().sprite = old;
						pauseMenu.position = new Vector3 (pauseMenu.position.x, 50, pauseMenu.position.z);
				}
					break;
				// Leaving for the levels menu detaches Level Manager, starts the manager's loading
				// coroutine and sets time back to normal speed.
				case "LevelsMenu":{
						GameObject.Find ("Level Manager").transform.parent = null;
						StartCoroutine (GC_LevelManager.lvlManager.LoadLevelsMenu ());	
						Time.timeScale = 1f;
				}
					break;
				
				}
			}
		}
		// The normal pause sprite is shown whenever the menu is not level with the camera, so
		// pauseOn appears only while the menu is open.
		if (pauseMenu.position.y != Camera.main.transform.position.y && old != null) {
			GameObject.Find ("pause").GetComponent<SpriteRenderer> ().sprite = old;
		}
	}
	/// <summary>
	/// Clears the magnet flag after waitTime seconds of scaled time.
	/// </summary>
	IEnumerator ResetMagnet(float waitTime) {
		yield return new WaitForSeconds(waitTime);
		GC_LevelManager.lvlManager.MagnetActivated = false;
	}
}
