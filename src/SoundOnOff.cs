/*
 * Shows and toggles the global mute setting kept in GC_LevelManager. Awake sets the off sprite
 * when the game is already muted, and each click flips IsMuted and swaps the sprite to match.
 */
using UnityEngine;

public class SoundOnOff : MonoBehaviour
{
    public Sprite soundOn;
    public Sprite soundOff;
	// Use this for initialization
	void Start ()
    {
	
	}

    private	void Awake()
    {
        // Only the muted case is set here, so the sprite assigned in the editor should be the on
        // one.
        if (GC_LevelManager.lvlManager.IsMuted)
        {
            GetComponent<SpriteRenderer>().sprite = soundOff;
        }
    }
	
	void OnMouseOver ()
     {
        if (Input.GetMouseButtonDown(0))
        {
            if (!GC_LevelManager.lvlManager.IsMuted)
            {
                GC_LevelManager.lvlManager.IsMuted = true;
                GetComponent<SpriteRenderer>().sprite = soundOff;
            }
            else
            {
                GC_LevelManager.lvlManager.IsMuted = false;
                GetComponent<SpriteRenderer>().sprite = soundOn;
            }
        }

    }
}
