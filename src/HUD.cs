/*
 * Draws the level's bone counter as a row of empty bone icons parented to the pause object. Each
 * frame, one empty icon is replaced by a collected one until the icons match the collected count.
 * Start reads LevelBones once to decide how many slots to make. It then picks the row's starting x
 * from the camera's orthographic size, or mirrors the pause object's x when the camera has no Cam
 * component.
 */
using UnityEngine;

public class HUD : MonoBehaviour
{
    private GameObject pausePos;
    public GameObject bonePrefab;
    public GameObject collectedbonePrefab;

    private int demtBones;
    private float hudBones;
    GameObject[] emptyBones;
    private GameObject collectedBones;
    private int nCollectedBones;

    void Start()
    {
        // The slot count is fixed here, so changing LevelBones later does not resize the row.
        demtBones = GC_LevelManager.lvlManager.LevelBones;

        pausePos = GameObject.Find("pause");
        // A size or bone count not handled below leaves hudBones at 0. For example, with 3 bones,
        // size 7 and pause at x 30, the start is 8.5 and the icons sit at 8.5, 10 and 11.5.
        if (Camera.main.GetComponent("Cam"))
        {
            if (Camera.main.orthographicSize == 7)
            {
                if (demtBones == 2)
                {
                    hudBones = 10.5f;
                }
                else if (demtBones == 3)
                {
                    hudBones = (pausePos.transform.position.x - 21.5f);
                }
            }
            else if (Camera.main.orthographicSize == 7.5)
            {
                hudBones = pausePos.transform.position.x - 22.5f;
            }
            else if (Camera.main.orthographicSize == 8)
            {
                hudBones = 9f;
            }
            else if (Camera.main.orthographicSize == 9)
            {
                hudBones = 8f;
            }
        }
        else
        {
            hudBones = -pausePos.transform.position.x;
        }
            
        if (GC_LevelManager.lvlManager.LevelBones > 0)
        {
            emptyBones = new GameObject[demtBones];
            for (int i = 0; i < demtBones; i++)
            {
                // Icons are spaced 1.5 units apart and share the pause object's y.
                emptyBones[i] = Instantiate(bonePrefab, new Vector3(i * 1.5f + hudBones, pausePos.transform.position.y, 0), Quaternion.identity) as GameObject;
                emptyBones[i].transform.parent = pausePos.transform;
            }
        }
    }

    //bones
    void Update()
    {
        // Only one icon is swapped per frame, so gaining two bones at once fills the row over two
        // frames.
        if (nCollectedBones < GC_LevelManager.lvlManager.CurrBones)
        {
           collectedBones = Instantiate(collectedbonePrefab, new Vector3(emptyBones[nCollectedBones].transform.position.x, pausePos.transform.position.y, 0), Quaternion.identity) as GameObject;
            collectedBones.transform.parent = pausePos.transform;
            // The empty icon is destroyed only after its x has been copied to the collected icon.
            Destroy(emptyBones[nCollectedBones]);
            nCollectedBones++;
        }
    }

}
