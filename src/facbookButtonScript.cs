using UnityEngine;

public class facbookButtonScript : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Opens the studio's page in the system browser when clicked.
    /// </summary>
    void OnMouseOver()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Application.OpenURL("https://www.facebook.com/ExampleStudioPage");


        }

    }
}
