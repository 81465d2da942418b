/*
 * A click on this object buys health: 300 coins for 50 health.
 */
using UnityEngine;

public class storeCan : MonoBehaviour {
	private int balance;
	// Use this for initialization
	void Start () {
	
	}
	
	
	// Update is called once per frame
	private int canCost=300;
	void Update () {
		balance=PlayerPrefs.GetInt("Coins");
	}
	
	void OnMouseOver() {
				// balance is cached in Update. Health must stay at 80 or less after the 50 is
				// added, so 30 is allowed but 31 is refused.
				if (Input.GetMouseButtonDown(0) && balance >= canCost && GC_LevelManager.lvlManager.HealthIndicator+50 <=80) {
			GC_LevelManager.lvlManager.HealthIndicator +=50;
			int coin=PlayerPrefs.GetInt("Coins")-canCost;
			PlayerPrefs.SetInt("Coins",coin);
			print(PlayerPrefs.GetInt("Coins"));
		}
	}
	
}
