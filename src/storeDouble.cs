/*
 * A click on this object buys one "double" charge for 300 coins.
 */
using UnityEngine;

public class storeDouble : MonoBehaviour {
	private int balance;
	
	// Use this for initialization
	void Start () {
	
	}
	
	
	// Update is called once per frame
	private int doubleCost=300;
	void Update () {
		balance=PlayerPrefs.GetInt("Coins");
	}
	
	void OnMouseOver() {
				// balance comes from Update's last read; the coins and the count are then each
				// re-read from PlayerPrefs and written back.
				if (Input.GetMouseButtonDown(0) && balance >= doubleCost) {
			int count=PlayerPrefs.GetInt("double");
			int coin=PlayerPrefs.GetInt("Coins")-doubleCost;
			PlayerPrefs.SetInt("Coins",coin);
			PlayerPrefs.SetInt("double",count+1);
			print(PlayerPrefs.GetInt("double"));
			print(PlayerPrefs.GetInt("Coins"));
		}
	}
}
