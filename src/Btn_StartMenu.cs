/*
 * Prepares the Prime31 Windows Phone Facebook bridge when the start menu loads, then handles taps
 * on the menu. Start creates a host GameObject that receives Facebook messages, but only when no
 * object of that name exists yet. Update raycasts a new touch and switches by collider name: play,
 * options and store change ActiveLevel, yes quits, no moves the camera, and Facebook starts a
 * login. completionHandler logs either the error text or the result encoded as JSON.
 */
using System;
using UnityEngine;

public class Btn_StartMenu : MonoBehaviour
{
    void Start()
    {
		//Facebook
		Prime31.WinPhoneSocialNetworking.FacebookAccess.applicationId = "YOUR_FACEBOOK_APP_ID";
		
		// We need to get some Facebook starting bits done add a runtime game GameObject to our scene to have an object to route messages back to Unity
		// But only if needed!
			if (GameObject.Find("WinPhoneFacebook") == null)
			{
				// Because the object is found by this exact name, a later Start finds it and skips
				// this block, so only one host is made.
				var go = new GameObject("WinPhoneFacebook");
				var mb = go.AddComponent<Prime31.MonoBehaviourGUI>();
				// The new object and its MonoBehaviourGUI are passed together to the Facebook
				// instance as its target for messages.
				Prime31.WinPhoneSocialNetworking.Facebook.instance.prepareForMetroUse(go, mb);
			}
	}

    private void completionHandler(string error, object result)
    {
        if (error != null)
        {
            Debug.Log(error.ToString());
        }
        else
        {
            Debug.Log(Prime31.Json.encode(result));
        }
    }

    private void Update()
    {
        if (Input.touchCount > 0)
        {
            // This zero ray and the empty hit are placeholders, and both are replaced only when
            // the first touch has just begun.
            Ray ray = new Ray(new Vector3(0, 0, 0), new Vector3(0, 0, 0));
            RaycastHit2D hit = new RaycastHit2D();

            if (Input.touches[0].phase == TouchPhase.Began)
            {
                ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
                hit = Physics2D.GetRayIntersection(ray);
            }
            if (hit)
            {
                switch ((hit.collider.gameObject).name)
                {
                    case "play":
                        GC_LevelManager.lvlManager.ActiveLevel = "Level_Menu";
                        break;
                    case "options":
                        GC_LevelManager.lvlManager.ActiveLevel = "Options";
                        break;
                    case "store":
                        GC_LevelManager.lvlManager.ActiveLevel = "Store";
                        break;
                    case "yes":
                        Application.Quit();
                        break;
                    case "no":
                        // Declining the quit prompt only moves the camera to a fixed view at (0.6,
                        // 0.7), with z kept at -10.
                        Camera.main.transform.position = new Vector3(0.6f, 0.7f, -10);
                        break;
					case "Facebook":
							string scope = "YOUR_FACEBOOK_SCOPE";
							string[] permissions = new string[] { "publish_actions", "publish_stream", "email" };

							// The callback only logs the outcome, and the access token it receives
							// is not kept anywhere.
							Prime31.WinPhoneSocialNetworking.FacebookAccess.login("http://www.game.example/", scope, permissions, (string accessToken, Exception error) => {
								if (error != null)
                                {
									Debug.Log("Error logging in: " + error);
								}
								else
                                {
									Debug.Log("Login successful.");
                                }
							});
						break;
                }
            }
        }
    }
}
