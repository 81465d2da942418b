using System.Collections;
using UnityEngine;

public class GoBack : MonoBehaviour
{

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    private void OnMouseOver()
     {
        if (Input.GetMouseButtonDown(0))
        {
            // From Credits the return to Options waits half a second. From anywhere else it goes
            // straight to the start menu.
            if(GC_LevelManager.lvlManager.ActiveLevel == "Credits")
            {
                StartCoroutine(LoadOptions());
            }
            else
            {
                GC_LevelManager.lvlManager.LoadStartMenu();
            }
            
            
        }
        
        // A click on the button resumes a paused game; the pointer merely over it does not.
        if (Input.GetMouseButtonDown(0) && Time.timeScale == 0)
        {
            Time.timeScale = 1;
        }
        
     }

    private IEnumerator LoadOptions()
     {
         // The wait uses scaled time. It can elapse only because the timeScale reset above runs in
         // the same call.
         yield return new WaitForSeconds(.5f);
         GC_LevelManager.lvlManager.ActiveLevel = "Options";
     }


}
