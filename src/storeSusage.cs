/*
 * A click on this object buys 25 health for 100 coins.
 */
using UnityEngine;

public class storeSusage : MonoBehaviour {
	private int balance;
	// Use this for initialization
	void Start () {
	
	}
	
	
	// Update is called once per frame
	private int susageCost=100;
	void Update () {
		balance=PlayerPrefs.GetInt("Coins");
	}
	
	void OnMouseOver() {
				// balance is cached in Update, and health may end at 80 at most, so it must be 55
				// or lower before buying.
				if (Input.GetMouseButtonDown(0) && balance >= susageCost && GC_LevelManager.lvlManager.HealthIndicator+25 <=80) {
			GC_LevelManager.lvlManager.HealthIndicator +=25;
			int coin=PlayerPrefs.GetInt("Coins")-susageCost;
			PlayerPrefs.SetInt("Coins",coin);
			print(PlayerPrefs.GetInt("Coins"));
		}
	}
}
