/*
 * A click on this object buys one "magnet" charge for 200 coins.
 */
using UnityEngine;

public class storeMag : MonoBehaviour {
	private int balance;
	// Use this for initialization
	void Start () {
	
	}
	
	
	// Update is called once per frame
	private int magnetCost=200;
	void Update () {
		balance=PlayerPrefs.GetInt("Coins");
	}
	
	void OnMouseOver() {
				// balance comes from Update's last read; the coins and the count are then each
				// re-read from PlayerPrefs and written back.
				if (Input.GetMouseButtonDown(0) && balance >= magnetCost) {
			int count=PlayerPrefs.GetInt("magnet");
			int coin=PlayerPrefs.GetInt("Coins")-magnetCost;
			PlayerPrefs.SetInt("Coins",coin);
			PlayerPrefs.SetInt("magnet",count+1);
			print(PlayerPrefs.GetInt("Coins"));
			print(PlayerPrefs.GetInt("magnet"));
		}
	}
}
