using UnityEngine;

public class healthBone : MonoBehaviour
{
    public Sprite full;
    public Sprite ninty;
    public Sprite seventy;
    public Sprite fifty;
    public Sprite twenty;
    public Sprite empty;

    // Use this for initialization
    void Start ()
    {

    }

    /// <summary>
    /// Runs every frame. All hints are switched off while health is above zero and come back at
    /// zero health, where they are left on, so they animate only while health is empty.
    /// </summary>
    void checkHealth() {

        int health = GC_LevelManager.lvlManager.HealthIndicator;
        print("health  " + health);

        if (health > 0)
        {
            GetComponent<Animator>().enabled = false;
            // Uses the hand2 hint when the scene has one, otherwise the store button.
            if (GameObject.Find("hand2") != null)
            {
                GameObject.Find("hand2").GetComponent<Animator>().enabled = false;
                GameObject.Find("hand2").GetComponent<SpriteRenderer>().enabled = false;
            }
            else
            {
                GameObject.Find("store").GetComponent<Animator>().enabled = false;
            }
        }

        // The bands are: 60 and above full, 40–59 seventy, 20–39 fifty, 1–19 twenty, 0 or below
        // empty.
        if (health >= 60)
        {
            GetComponent<SpriteRenderer>().sprite = full;
        }
        else if (health < 60 && health >= 40)
        {

            GetComponent<SpriteRenderer>().sprite = seventy;
        }
        else if (health < 40 && health >= 20)
        {

            GetComponent<SpriteRenderer>().sprite = fifty;
        }
        else if (health < 20 && health > 0)
        {


            GetComponent<SpriteRenderer>().sprite = twenty;
        }
        else if (health <= 0)
        {
            
            GetComponent<SpriteRenderer>().sprite = empty;
            
            if (GameObject.Find("hand2") != null)
            {
                GameObject.Find("hand2").GetComponent<SpriteRenderer>().enabled = true;
                GameObject.Find("hand2").GetComponent<Animator>().enabled = true;
            }
            else
            {
                GameObject.Find("store").GetComponent<Animator>().enabled = true;

            }

            GetComponent<Animator>().enabled = true;
        }
    }
	
	// Update is called once per frame
	void Update ()
    {
        checkHealth();
    }
}
