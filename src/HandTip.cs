/*
 * Fades this hint hand once the player launches from Pref_PIBLauncher or touches the Bubble
 * Generator's soap gun. Then, while Hint2 exists, it moves the hand, runs the Hint2 and silhouette
 * animations, and fades the hand again.
 */
using UnityEngine;

public class HandTip : MonoBehaviour {

	float OpacityTimer;
	float handTimer;
	float alpha;
	float alphaHand;

	bool generated;

	// Use this for initialization
	void Start () 
	{
		OpacityTimer = 4;
		handTimer = 4;
		alpha = 1;
		alphaHand = 1;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(GameObject.Find("Pref_PIBLauncher").GetComponent<PIB_BubGenrator>().isGenerated&&!generated)
		{
			// A 0.2 s timer starts the fade soon, and generated latches so this step runs only
			// once.
			OpacityTimer = 0.2f;
			generated = true;
			Destroy(GameObject.Find("Hint1"));
		}

		if(GameObject.Find("Bubble Generator")&&GameObject.Find("Bubble Generator").GetComponent<Nav_SoapGun>().Touched&&!generated)
		{
			OpacityTimer = 0.2f;
			generated = true;
		}

		if(generated)
		{
			OpacityTimer-=Time.deltaTime;
		}


		// Each time the timer runs out, alpha drops by 0.2 and the timer resets to 0.1 s, so 1
		// reaches about 0 after five steps and passes -0.1 on the sixth.
		if(OpacityTimer<0)

		{
			alpha=alpha-0.2f;
			OpacityTimer=0.1f;

		}

		if(alpha>-0.1)
		{
		GetComponent<SpriteRenderer>().color=new Color(1f,1,1f,alpha);
		}

		else if(GameObject.Find("Hint2"))
		{
			handTimer-=Time.deltaTime;
			transform.position=new Vector3(-5.5f, -2.3f, 1);
			GameObject.Find("Hint2").transform.position=new Vector3(-5,1, 0);
			GameObject.Find("Hint2").GetComponent<Animator>().enabled=true;

			GameObject.Find ("Bubble Silhoutte").GetComponent<Animator>().enabled=true;
			GameObject.Find ("Fan Silhoutte").GetComponent<Animator>().enabled=true;
			GameObject.Find("Blades Silhouette").GetComponent<Animator>().enabled=true;

			
			if(handTimer<0)
			{
				alphaHand=alphaHand-0.15f;
				handTimer=0.1f;
				
			}
			
			if(alphaHand>-0.1)
			{
				GetComponent<SpriteRenderer>().color=new Color(1f,1,1f,alphaHand);

			}
		}
	}
}
