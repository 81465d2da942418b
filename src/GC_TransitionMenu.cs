/*
 * Drives the end-of-level results screen from GC_LevelManager.lvlManager. Start styles the buttons
 * and labels, computes the time bonus and final score, keeps the best score per level in
 * PlayerPrefs and pays coins for any gain over it. ShowBones spawns a bone for each bone collected
 * and then sets bonesDisplayed. After that, Update counts up the bone points, then the bonus, then
 * shows the totals. Update also handles a first-finger tap by the name of the object it hits.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GC_TransitionMenu : MonoBehaviour 
{
	public GameObject bonePrefab;
	public Sprite greenMic;

	int finalScore = 0;
	int pScore;
	int collectedBones;

	int pointsCounter;

	int result;
	int bonus;

	float TimeCalc;

	int ptsCount;

	int screenWidth;

	int boneValue;
	float maxDuration;

	bool counted;
	bool timeBool;

	

	int preScore = 0;

	int additionalScore;

	int health;
	bool bonesDisplayed=false;

	int fontSize;





	// initialization
	void Start () 
	{
		screenWidth=Screen.width;

		Color inactiveButton = new Color32(227,200,167,255);
		Color activeButton = new Color (255, 255, 255, 255);
		
		health = GC_LevelManager.lvlManager.HealthIndicator;


		// At zero health or less, next and replay are greyed, and the tap handler checks the same
		// value so they do nothing.
		if(health<=0)
		{
			GameObject.Find("next").GetComponent<SpriteRenderer>().color=inactiveButton;
			GameObject.Find("replay").GetComponent<SpriteRenderer>().color=inactiveButton;
		
		}
		else
		{
			GameObject.Find("next").GetComponent<SpriteRenderer>().color=activeButton;
			GameObject.Find("replay").GetComponent<SpriteRenderer>().color=activeButton;
		}

		// Appends the text after the first underscore of ActiveLevel, e.g. "Level_3" adds "3", so
		// the name must contain an underscore.
		GameObject.Find("GUI Level Name").GetComponent<GUIText>().text += GC_LevelManager.lvlManager.ActiveLevel.Split('_')[1];

		if(screenWidth<=800)
		{
		GameObject.Find("GUI Level Name").GetComponent<GUIText>().fontSize=20;
		GameObject.Find("GUI Points").GetComponent<GUIText>().fontSize=40;
		GameObject.Find("GUI Score").GetComponent<GUIText>().fontSize=40;
		GameObject.Find("GUI TimeFactor").GetComponent<GUIText>().fontSize=20;
		GameObject.Find("GUI Bonus").GetComponent<GUIText>().fontSize=20;
		}
		else
		{
			GameObject.Find("GUI Level Name").GetComponent<GUIText>().fontSize=30;
			GameObject.Find("GUI Points").GetComponent<GUIText>().fontSize=50;
			GameObject.Find("GUI Score").GetComponent<GUIText>().fontSize=50;
			GameObject.Find("GUI TimeFactor").GetComponent<GUIText>().fontSize=30;
			GameObject.Find("GUI Bonus").GetComponent<GUIText>().fontSize=30;
		}



		collectedBones = GC_LevelManager.lvlManager.CurrBones;
		// The coroutine runs with zero bones too, so bonesDisplayed is set and the counting in
		// Update runs for the bonus alone.
		StartCoroutine(ShowBones(collectedBones));

		maxDuration = 60;
		

		// A first run seeds the coin balance with 10.
		if(!PlayerPrefs.HasKey("Coins"))
		{
			pScore=10;
			PlayerPrefs.SetInt("Coins",pScore);
		}

		pScore = PlayerPrefs.GetInt("Coins");

		GameObject.Find("coinsTotal").guiText.text=""+pScore;


		pointsCounter = 0;
		ptsCount=0;

		counted=false;
		timeBool=true;


		// Only level times under 60 seconds earn a bonus; any other time sets TimeCalc to 0.
		if(maxDuration>GC_LevelManager.lvlManager.LevelTime){
			TimeCalc=GC_LevelManager.lvlManager.LevelTime;
		}
		
		else
			TimeCalc=0;

		// The bonus is 15000 divided by the seconds, truncated: 30 s gives 500, and 12.5 s gives
		// 1200.
		if(TimeCalc>0)
			bonus = (int)(Mathf.Pow(TimeCalc, -1)*15000);
		else
			bonus = 0;


		if(!GC_LevelManager.lvlManager.DoubleActivated)
		{boneValue=1000;}

		else 
			boneValue=2000;


		finalScore = (collectedBones*boneValue+bonus);


			// GetInt returns 0 for a level with no stored best, so any positive first result
			// counts as a gain.
			preScore = PlayerPrefs.GetInt(GC_LevelManager.lvlManager.ActiveLevel+"_Unlocked");

			if(finalScore>preScore)
			{
				PlayerPrefs.SetInt(GC_LevelManager.lvlManager.ActiveLevel+"_Unlocked",finalScore);
				// Coins come only from the gain over the stored best, at one per 100 points: 3
				// bones at 1000 plus a 500 bonus is 3500, and over a best of 2000 that pays 15.
				additionalScore = (finalScore-preScore)/100;
			}
			else
				additionalScore = 0;

			pScore = pScore+additionalScore;
			

			

			PlayerPrefs.SetInt("Coins",pScore);


		GameObject.Find("mic").GetComponent<Animator>().enabled=false;

		// With no celebration recorded, the play button is tinted; with one recorded, the mic
		// shows the green sprite.
		if(!GC_LevelManager.lvlManager.CelebrationRecorded)
		{
		GameObject.Find("playRec").renderer.material.color = new Color32(227,200,167,255);
		}

		else{
			
			GameObject.Find("mic").GetComponent<SpriteRenderer>().sprite=greenMic;
			

		}

		if(PlayerPrefs.GetInt("celebrationRecorded")==1)
		{
			Destroy(GameObject.Find("GUI Rec1"));
			Destroy(GameObject.Find("GUI Rec2"));
			Destroy(GameObject.Find("puppyHand"));

		}


	}
	
	void Update () 
	{
		if(bonesDisplayed){
		// Bone points climb by 100 per frame, and the totals are multiples of 1000, so the count
		// lands exactly on the total; e.g. 2 bones take 20 frames.
		if(pointsCounter<(collectedBones*boneValue))
		{pointsCounter=pointsCounter+100;
		GameObject.Find("GUI Points").guiText.text=pointsCounter.ToString();

						result = pointsCounter;
					}

		else if(ptsCount<bonus&&timeBool)
		{GameObject.Find("GUI TimeFactor").guiText.text="Time  "+TimeCalc.ToString("0.00")+" Sec.";
						GameObject.Find("GUI Bonus").guiText.text="+"+ptsCount;

			// The bonus climbs by 50 per frame, and the label shows the value from before the
			// step; counted marks that this phase has run.
			ptsCount=ptsCount+50;
			counted = true; 
			}

		else if(counted || bonus==0)
		{
			// Reached once the bonus count passes the bonus, or at once when there is no bonus;
			// setting timeBool false keeps the bonus phase from running again.
			GameObject.Find("GUI Bonus").guiText.text="+"+bonus;
			timeBool=false;

						result = pointsCounter+bonus;
						GameObject.Find("GUI Points").guiText.text=""+finalScore;

						GameObject.Find("coinsTotal").guiText.text=""+pScore;
					
					
			}
		}

		// Only the first touch is tested, and only in the frame it begins; otherwise hitInfo stays
		// empty and converts to false.
		if (Input.touchCount > 0) {


			
			Ray ray=new Ray();
			RaycastHit2D hitInfo=new RaycastHit2D();
			if(Input.touches[0].phase == TouchPhase.Began)
				{
					Camera cam=Camera.main;
					Touch touch = Input.GetTouch(0);
					ray=cam.ScreenPointToRay(touch.position);
					hitInfo=Physics2D.GetRayIntersection(ray);
				}




			if (hitInfo)
			{
				Debug.Log(hitInfo.collider.gameObject.name);

				switch (hitInfo.collider.gameObject.name) {
					
				
				case "next":
					if(health>0)
					GC_LevelManager.lvlManager.LoadNextLevel();
					break;

				case "replay":	

					if(health>0){
					GC_LevelManager.lvlManager.ReplayLevel();
						// The time scale is set back to 1 after a replay and after opening the
						// levels menu.
						Time.timeScale=1;
					}
					break;

				case "LevelsMenu":
					StartCoroutine(GC_LevelManager.lvlManager.LoadLevelsMenu());
						Time.timeScale=1;
					break;

				case "store":

					GC_LevelManager.lvlManager.ActiveLevel = "Store";
					break;

				case "playRec":
					if(GC_LevelManager.lvlManager.CelebrationRecorded && GetComponent<AudioListener>().enabled)
					{
						GC_LevelManager.lvlManager.PlayCelebration();
				
					}

					break;

				case "mic":
					print("mic");
					// Recording starts only if a microphone is connected and the default device,
					// named by null, is not already recording.
					if(GC_LevelManager.lvlManager.MicConnected && !Microphone.IsRecording(null))
						StartCoroutine(GC_LevelManager.lvlManager.RecordCelebration());
					break;


				case "Post":
					
					
					// Post builds the share parameters and opens a publish dialog, and only logs
					// the URL it returns.
					Dictionary<string,object> parameters = new Dictionary<string,object>();
					
					parameters.Add("link", "http://www.windowsphone.com/en-us/store/app/puppy-in-bubble/262cc562-b1de-44da-ae66-f3ca0a188e15");
					parameters.Add( "name", "I've put Spout in A Bubble, Have YOU ??!" );
					parameters.Add( "picture", "http://cdn.marketplaceimages.windowsphone.com/v8/images/f1c55079-6a9e-4233-81a6-00b283c29453?imageType=ws_icon_large" );
					
					Prime31.WinPhoneSocialNetworking.FacebookAccess.showDialog( "stream.publish", parameters, (dialogResultUrl) => {
						Debug.Log( "dialog completed with url: " + dialogResultUrl );
					});
					break;
							}

				
				
			}
			

		}
		



	}




	void completionHandler( string error, object result )
	{
		if( error != null )
		{
			Debug.Log( error );
		}
		else
		{
			Debug.Log( Prime31.Json.encode( result ) );
		}
	}




	/// <summary>
	/// After 0.4 s, bones appear 0.8 s apart at x = -4 + 3i, so four bones land at -4, -1, 2 and 5.
	/// </summary>
	IEnumerator ShowBones(int nBones)
	{
		yield return new WaitForSeconds (0.4f);

		int iBones = 0;


		while(iBones<nBones)
		{


			Instantiate(bonePrefab,new Vector2(-4+3*iBones, -1.5f), Quaternion.identity);
			yield return new WaitForSeconds (0.8f);
			iBones++;
		}
		bonesDisplayed=true;
		
		yield return null;
	}



	




}
