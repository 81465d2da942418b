using UnityEngine;

/// <summary>
/// The launcher of the puppy-in-bubble: the first tap on it sends the prefab out with the set
/// starting velocity, and isGenerated tells the hint hand that the bubble is out.
/// </summary>
public class PIB_BubGenrator : MonoBehaviour
{
	public GameObject pibPrefab;
	public float initVerticalVel, initHorizontalVel;
	public bool isGenerated;

	void Update ()
	{
		// Taps are ignored while the game is paused (timeScale 0), and after the first launch.
		if (Time.timeScale != 0 && Input.touchCount > 0 && !isGenerated)
		{
			RaycastHit2D raycast = new RaycastHit2D();
			if (Input.touches[0].phase == TouchPhase.Began)
			{
				raycast = Physics2D.GetRayIntersection(Camera.main.ScreenPointToRay(Input.GetTouch(0).position));
			}

			if (raycast && raycast.collider.gameObject.name == gameObject.name)
			{
				GameObject bubble = Instantiate(pibPrefab, transform.position, Quaternion.identity) as GameObject;
				bubble.rigidbody2D.velocity = Vector2.up * initVerticalVel + Vector2.right * initHorizontalVel;
				isGenerated = true;
			}
		}
	}
}
