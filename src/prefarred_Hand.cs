/*
 * Stores and displays the player's preferred hand in PlayerPrefs under PrefHand. A value of 1
 * means the right hand, and any other value, including a missing key read as 0, means the left.
 * Each click stores the other value, mirrors the object and swaps the handDir sprite.
 */
using UnityEngine;

public class prefarred_Hand : MonoBehaviour
{
    public Sprite left;
    public Sprite right;
	// Use this for initialization
	void Start ()
    {
	
	}

    private	void Awake()
    {
        if (PlayerPrefs.GetInt("PrefHand") == 1)
        {
            // Rotating 180 degrees about y mirrors the object, so the left-hand layout is its
            // unrotated state.
            transform.Rotate(0, 180, 0);
            GameObject.Find("handDir").GetComponent<SpriteRenderer>().sprite = right;
        }
    }

    // Update is called once per frame
    void Update ()
    {
	
	}

    private void OnMouseOver()
    {
        if (Input.GetMouseButtonDown(0))
        {
            if (PlayerPrefs.GetInt("PrefHand") == 1)
            {
                GC_LevelManager.lvlManager.PrefarredHand = 2;
                PlayerPrefs.SetInt("PrefHand", GC_LevelManager.lvlManager.PrefarredHand);
                // The rotation runs in both branches, so each click flips the mirroring and keeps
                // it matching the stored value.
                transform.Rotate(0, 180, 0);
                GameObject.Find("handDir").GetComponent<SpriteRenderer>().sprite = left;
            }
            else
            {
                GC_LevelManager.lvlManager.PrefarredHand = 1;
                PlayerPrefs.SetInt("PrefHand", GC_LevelManager.lvlManager.PrefarredHand);
                transform.Rotate(0, 180, 0);
                GameObject.Find("handDir").GetComponent<SpriteRenderer>().sprite = right;
            }
        }
    }
}
