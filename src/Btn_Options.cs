/*
 * Sets up the options screen from saved progress and routes taps on its buttons by collider name.
 * Start reflects whether a celebration is recorded: playRec is tinted when nothing is recorded,
 * and the mic gets the green sprite when something is. Start also removes the two GUI Rec objects
 * until all three HLevel flags are set. Update raycasts the first touch and hands playback,
 * recording, muting, reset and credits to GC_LevelManager. Reset works by moving the camera
 * between the options view and the reset window.
 */
using UnityEngine;

public class Btn_Options : MonoBehaviour
{
    public Sprite greenMic;

    private void Start()
    {
        GameObject.Find("mic").GetComponent<Animator>().enabled = false;

        // The mic animation is switched off above, so this branch only chooses a static look for
        // the recording controls.
        if (!GC_LevelManager.lvlManager.CelebrationRecorded)
        { 
            GameObject.Find("playRec").renderer.material.color = new Color32(227, 200, 167, 255);
        }

        else
        { 
            GameObject.Find("mic").GetComponent<SpriteRenderer>().sprite = greenMic;
        }

        // PlayerPrefs.GetInt returns 0 for a missing key, so an unset flag counts as locked, and
        // any single locked level removes both objects.
        if (PlayerPrefs.GetInt("HLevel_1_Unlocked") != 1 || PlayerPrefs.GetInt("HLevel_2_Unlocked") != 1 || PlayerPrefs.GetInt("HLevel_3_Unlocked") != 1)
        {
            Destroy(GameObject.Find("GUI Rec1"));
            Destroy(GameObject.Find("GUI Rec2"));
        }
 

    }

    private	void Update()
    {
        if (Input.touchCount > 0)
        {
            Ray ray = new Ray();
            RaycastHit2D hit = new RaycastHit2D();

            // hit is filled only on the Began phase, and a default RaycastHit2D tests false, so a
            // held or moving touch triggers nothing and each tap acts once.
            if (Input.touches[0].phase == TouchPhase.Began)
            {
                ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
                hit = Physics2D.GetRayIntersection(ray);
            }
            if (hit)
            {
                switch ((hit.collider.gameObject).name)
                {
                    case "playRec":
                        // Playback also needs the AudioListener on this object to be enabled.
                        if (GC_LevelManager.lvlManager.CelebrationRecorded && GetComponent<AudioListener>().enabled)
                        {
                            GC_LevelManager.lvlManager.PlayCelebration();
                        }

                        break;
                    case "mic":
                        // Passing null queries the default device, so a second tap while recording
                        // does not start another coroutine.
                        if (GC_LevelManager.lvlManager.MicConnected && !Microphone.IsRecording(null))
                        {
                            StartCoroutine(GC_LevelManager.lvlManager.RecordCelebration());
                        }

                        break;
                    case "MuteRec":
                        GC_LevelManager.lvlManager.MuteCelebration();
                        break;
                    case "Reset":
                        // The camera jumps to the reset window's x while keeping y 0 and z -10,
                        // and yes or no later return it to (0, 0, -10).
                        Camera.main.transform.position = new Vector3(GameObject.Find("resetWindow").transform.position.x , 0, -10);
                        break;
                    case "yes":
                        GC_LevelManager.lvlManager.ResetGame();
                        Camera.main.transform.position = new Vector3(0, 0, -10);
                        break;
                    case "no":
                        Camera.main.transform.position = new Vector3(0, 0, -10);
                        break;
					case "credits":
                            GC_LevelManager.lvlManager.ActiveLevel = "Credits";
                        break;

                }
            }
        }
    }
}
