/*
 * Drives the level-select screen. Start restores saved badge sprites, tints locked levels 4 to 30
 * and gives each unlocked level a sprite from its bone score. Touches move the main camera between
 * background groups named "bg1", "bg2" and so on, which groupNum tracks. Touching a level sets
 * GC_LevelManager.lvlManager.ActiveLevel. health is read once in Start, and every level choice
 * needs it above 0.
 */
using UnityEngine;

public class Btn_LevelsMenu : MonoBehaviour {
	
	
	public Sprite s_3_0;
	public Sprite s_3_1;
	public Sprite s_3_2;
	public Sprite s_3_3;
	public Sprite silver;
	public Sprite golden;
	public Sprite bronz;
	public Sprite empty ;
	private GameObject level;
	/// <summary>
	/// The group the camera shows; next and qm add 1, back and close subtract 1, with no clamping,
	/// so a matching bg object must exist for each value reached.
	/// </summary>
	private int groupNum;
	private int health;
	string part1 = "HLevel_";
	string part2 = "_Unlocked";
	float cameraMoveIncreament = 16.6f;
	
	/// <summary>
	/// Centres the camera on group num, then saves and shows a badge from colectedPercent. At 0.9
	/// or more it is golden, from 0.4 to below 0.9 silver, and below 0.4 bronz; an unknown group's
	/// -1 also gives bronz. Example: group 1 with 20 bones gives 20/24 ≈ 0.83, which is silver. The
	/// badge's Animator is switched on in every branch.
	/// </summary>
	public void ChangeBadge(int num){
	  Camera.main.transform.position = new Vector3 (GameObject.Find ("bg" + num + "").transform.position.x, 0, -10);
			     groupNum = num;
				string badge="Badge";
					       badge=badge+num;
							float percent = colectedPercent(num);
							print("percent "+percent);
						if (percent >=0.9F){
												GameObject.Find (badge + "").GetComponent<SpriteRenderer> ().sprite = golden;
												PlayerPrefs.SetString ("Badge"+num, "golden");
												GameObject.Find (badge + "").GetComponent<Animator> ().enabled = true;
											}
										else if (percent < 0.9F && percent >= 0.4F) {
												GameObject.Find (badge + "").GetComponent<SpriteRenderer> ().sprite = silver;
												PlayerPrefs.SetString ("Badge"+num, "silver");
												GameObject.Find (badge + "").GetComponent<Animator> ().enabled = true;
											} else if (percent < 0.4F) {
												GameObject.Find (badge + "").GetComponent<SpriteRenderer> ().sprite = bronz;
												PlayerPrefs.SetString ("Badge"+num, "bronz");
												GameObject.Find (badge + "").GetComponent<Animator> ().enabled = true;
											}
	
						
		
	}
	
	/// <summary>
	/// Adds the saved "HLevel_i" bone counts over the group's level range and divides by 3 per
	/// level: 8 levels give 24 and 12 levels give 36. Example: group 2 (levels 9 to 20) with 27
	/// bones gives 0.75. Unset keys count as 0.
	/// </summary>
	public float colectedPercent(int num){
		string levelName="HLevel_";
		int sum=0;
		switch(num){
			case 1:
			  for(int i=1;i<=8;i++)
			{
				levelName=levelName+""+i;
				sum+=PlayerPrefs.GetInt(levelName);
				levelName="HLevel_";
			}
			return sum/24.0F;
			case 2:
			  for(int i=9;i<=20;i++)
			{
				levelName=levelName+""+i;
				sum+=PlayerPrefs.GetInt(levelName);
				levelName="HLevel_";
			}
			return sum/36.0F;
			
			case 3:
			  for(int i=21;i<=32;i++)
			{
				levelName=levelName+""+i;
				sum+=PlayerPrefs.GetInt(levelName);
				levelName="HLevel_";
			}
			return sum/36.0F;
			case 4:
			  for(int i=33;i<=40;i++)
			{
				levelName=levelName+""+i;
				sum+=PlayerPrefs.GetInt(levelName);
				levelName="HLevel_";
			}
			return sum/24.0F;
			case 5:
			  for(int i=41;i<=52;i++)
			{
				levelName=levelName+""+i;
				sum+=PlayerPrefs.GetInt(levelName);
				levelName="HLevel_";
			}
			return sum/36.0F;
			default :
			return -1.0F;
			}
		}
	
	// Use this for initialization
	void Start () {
		string badge="Badge";
		// Checks saved keys Badge0 to Badge5; the name is reset after each pass so the next number
		// isn't appended to the old one, and a value other than the four known ones leaves the
		// sprite unchanged.
		for(int i=0;i<=5;i++){
			badge=badge+""+i;
			if(PlayerPrefs.GetString (badge)=="golden"){
				GameObject.Find (badge+"").GetComponent<SpriteRenderer> ().sprite = golden;
			}
			if(PlayerPrefs.GetString (badge)=="silver"){
				GameObject.Find (badge+"").GetComponent<SpriteRenderer> ().sprite = silver;
			}
			if(PlayerPrefs.GetString (badge)=="bronz"){
				GameObject.Find (badge+"").GetComponent<SpriteRenderer> ().sprite = bronz;
			}
			if(PlayerPrefs.GetString (badge)=="BadgeEmpty"){
				GameObject.Find (badge+"").GetComponent<SpriteRenderer> ().sprite = empty ;
			}
			badge="Badge";
		}
	
		health = GC_LevelManager.lvlManager.HealthIndicator;
		groupNum =1;
		Color disableColor = new Color32 (227, 200, 167, 255);
		// Levels 1 to 3 are never tinted as locked; each of 4 to 30 turns tan when its
		// "HLevel_i_Unlocked" entry is false.
		for (int i = 4; i <= 30; i++) {
			level = GameObject.Find (""+i+"");
			if(GC_LevelManager.lvlManager.GetUnlockedLevel (part1+""+i+part2)==false){
				print(i);
				level.renderer.material.color = disableColor;
			}
		}
			Camera.main.transform.position = new Vector3 (GameObject.Find ("bg1").transform.position.x, 0, -10);
		for(int i=1;i<=30;i++){
				if(GC_LevelManager.lvlManager.GetUnlockedLevel(part1+""+i+part2)==true){
					// The key is built as "s_<level bones>_<collected bones>". Only a level with 3
					// bones and 0 to 3 collected matches a case; any other key keeps the current
					// sprite.
					string score="s_"+GC_LevelManager.lvlManager.GetLevelBones("HLevel_"+i)+"_"+GC_LevelManager.lvlManager.GetCollectedBones("HLevel_"+i);
					switch(score){
						case "s_3_0":
							GameObject.Find (""+ i + "").GetComponent<SpriteRenderer> ().sprite = s_3_0;
							break;
						case "s_3_1":
							GameObject.Find (""+ i + "").GetComponent<SpriteRenderer> ().sprite = s_3_1;
							break;
						case "s_3_2":
							GameObject.Find (""+ i + "").GetComponent<SpriteRenderer> ().sprite = s_3_2;
							break;
						case "s_3_3":
							GameObject.Find (""+ i + "").GetComponent<SpriteRenderer> ().sprite = s_3_3;
							break;
						
					}
				}
		}

	}
	// Update is called once per frame
	void Update () {
		if (Input.touchCount > 0) {

			Ray ray = new Ray ();
			RaycastHit2D hit = new RaycastHit2D ();
			if (Input.touches [0].phase == TouchPhase.Began) {
				ray = Camera.main.ScreenPointToRay (Input.GetTouch (0).position);
				hit = Physics2D.GetRayIntersection (ray);
			}
			
			if (hit) {
				switch (hit.collider.gameObject.name) {
					// Levels 1 to 3 are chosen with no unlock check; only health must be above 0.
					case "1":
						if (health > 0)
						{
						GC_LevelManager.lvlManager.ActiveLevel ="HLevel_1";
						}
						break;
				     case "2":

						if (health > 0)
						{
						GC_LevelManager.lvlManager.ActiveLevel ="HLevel_2";
						}
							break;
				   case "3":
						if (health > 0)
						{
						GC_LevelManager.lvlManager.ActiveLevel ="HLevel_3";
						}
						break;
				   case "next":
						groupNum ++;
						Camera.main.transform.position = new Vector3 (GameObject.Find ("bg" + groupNum + "").transform.position.x, 0, -10);
						break;
					case "back":
						groupNum--;
						Camera.main.transform.position = new Vector3 (GameObject.Find ("bg" + groupNum + "").transform.position.x, 0, -10);
						break;
					   case "qm":
						groupNum ++;
						Camera.main.transform.position = new Vector3 (GameObject.Find ("bg" + groupNum + "").transform.position.x, 0, -10);
						break;
					   case "facebook":{
						Application.OpenURL("https://www.facebook.com/YOUR_PAGE_ID");
						break;
					   }
					case "close":{
						groupNum --;
						Camera.main.transform.position = new Vector3 (GameObject.Find ("bg" + groupNum + "").transform.position.x, 0, -10);
						break;
					}
					case "store":
								// Loads the scene named "Store".
								Application.LoadLevel("Store");
						break;
					
						default:
						// Any other touched name is treated as a level number. An unlocked one
						// becomes active when health is above 0 and the name parses to 30 or less;
						// a locked one opens the store page URL. So unlocked names reaching here
						// must be numeric for int.Parse.
						if(GC_LevelManager.lvlManager.GetUnlockedLevel("HLevel_" + hit.collider.gameObject.name + "_Unlocked")){
							if (health > 0 && int.Parse(hit.collider.gameObject.name)<=30)
						{
						GC_LevelManager.lvlManager.ActiveLevel ="HLevel_"+hit.collider.gameObject.name;
						}
						}
						else{
							Application.OpenURL("http://www.windowsphone.com/en-us/store/app/puppy-in-bubble/YOUR_APP_ID");
						}
							break;
						
						
				}
			}
		}
	}
}
