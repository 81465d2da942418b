/*
 * Plays the end-of-level sequence. It shows a sad character, then a white flash that fades out,
 * and then replays the level. Start picks the character from the number after the first underscore
 * in ActiveLevel: even numbers show AdamSad and odd numbers show Spout_sad. For example, Level_4
 * shows AdamSad. activateFlashWithchar shows the character for 1.5 seconds, hides it, then calls
 * activateFlash(0.2), which enables this sprite, starts the fade and calls ReplayLevel after 0.2
 * seconds.
 */
using System.Collections;
using UnityEngine;

public class fadingOut : MonoBehaviour
{
    public float smoothTime = 0.3F;
    public float yVelocity = 1.0F;
    private SpriteRenderer spriteRenderer;
    private SpriteRenderer charSpriteRenderer;
    private bool adamAcitvate;
    private bool fadeWork;
    // Use this for initialization
    void Start()
    {
        int levelNum;
        // If parsing fails, TryParse leaves levelNum at 0, which counts as even.
        int.TryParse(GC_LevelManager.lvlManager.ActiveLevel.Split('_')[1], out levelNum);
        print("evelNum " + levelNum);
        if (levelNum % 2 == 0)
        {
            charSpriteRenderer = GameObject.Find("AdamSad").GetComponent<SpriteRenderer>();
        }
        else
        {
            charSpriteRenderer = GameObject.Find("Spout_sad").GetComponent<SpriteRenderer>();
        }
        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    public void activateFlashWithchar()
    {
        StartCoroutine(WaitChar(1.5f));
    }

    public void activateFlash(float time)
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
        spriteRenderer.enabled = true;
        fadeWork = true;
        StartCoroutine(replay(time));
    }

    // Update is called once per frame
    void Update()
    {
        if (fadeWork == true)
        {
            // SmoothDamp carries yVelocity across frames, and smoothTime sets how quickly alpha
            // falls toward 0.
            float newAlpha = Mathf.SmoothDamp(spriteRenderer.color.a, 0, ref yVelocity, smoothTime);
            // Red, green and blue are forced to white on every frame, so only alpha changes.
            spriteRenderer.color = new Color(1f, 1f, 1f, newAlpha);
        }
    }

    private IEnumerator WaitChar(float waitTime)
    {
        charSpriteRenderer.enabled = true;
        yield return new WaitForSeconds(waitTime);
        charSpriteRenderer.enabled = false;
        GameObject.Find("Level Manager").transform.parent = null;
        activateFlash(0.2f);
    }

    private IEnumerator replay(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        GC_LevelManager.lvlManager.ReplayLevel();
    }
}
