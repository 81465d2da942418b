/*
 * Carries out the destroy power-up by touch. While DestroyActivated is set and a touch is present,
 * every destroyRange sprite is shown. A tap that begins on an object tagged enemy destroys that
 * object, clears the flag and hides the ranges again, so the power-up is used once.
 */
using UnityEngine;

public class destroyPowerup : MonoBehaviour
{

	// Use this for initialization
	void Start ()
    {
	
	}

    private	void Update()
    {
        

		if (Input.touchCount > 0)
        {
            Ray ray = new Ray();
            RaycastHit2D hit = new RaycastHit2D();

            // hit stays empty unless the touch just began, so a held finger keeps the ranges
            // visible without destroying anything.
            if (Input.touches[0].phase == TouchPhase.Began)
            {
                ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
                hit = Physics2D.GetRayIntersection(ray);
            }

            if (GC_LevelManager.lvlManager.DestroyActivated)
            {
                foreach (GameObject range in GameObject.FindGameObjectsWithTag("destroyRange"))
                {
                    range.GetComponent<SpriteRenderer>().enabled = true;
                }
            }

            if (hit)
            {
                // A hit on anything not tagged enemy leaves the power-up armed.
                if ((hit.collider.gameObject).tag == "enemy" &&  GC_LevelManager.lvlManager.DestroyActivated)
                {
                    Destroy(hit.collider.gameObject);
                    GC_LevelManager.lvlManager.DestroyActivated = false;
                    foreach (GameObject range in GameObject.FindGameObjectsWithTag("destroyRange"))
                    {
                        range.GetComponent<SpriteRenderer>().enabled = false;
                    }
                }
            }
        }

    }
}
