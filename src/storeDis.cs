/*
 * A click on this object buys one "destroy" charge for 100 coins, using the balance cached in
 * Update.
 */
using UnityEngine;

public class storeDis : MonoBehaviour {
	private int balance;
	// Use this for initialization
	void Start () {
	
	}
	
	
	// Update is called once per frame
	private int destroyCost=100;
	void Update () {
		balance=PlayerPrefs.GetInt("Coins");
	}
	
	void OnMouseOver() {
				// The saved count goes up by one and the cost comes off the saved coins, so the
				// HUD and store counters show the change on the next frame.
				if (Input.GetMouseButtonDown(0) && balance >= destroyCost) {
			int count2=PlayerPrefs.GetInt("destroy");
			print("destroyCount"+count2);
			int coin=PlayerPrefs.GetInt("Coins")-destroyCost;
			PlayerPrefs.SetInt("Coins",coin);
			PlayerPrefs.SetInt("destroy",count2+1);
			print(PlayerPrefs.GetInt("destroy"));
			print(PlayerPrefs.GetInt("Coins"));
		}
	}

}
