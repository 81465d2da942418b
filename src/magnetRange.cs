/*
 * Pulls bones toward the bubble while they are inside the magnet's trigger range. Start finds the
 * object tagged Bubble and uses its transform as the fixed target. OnTriggerEnter2D adds each bone
 * that enters to a list, skipping duplicates. Update turns the magnetRange collider and sprite on
 * or off to match MagnetActivated. It then moves every listed bone that still exists toward the
 * bubble at 5 units per second.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class magnetRange : MonoBehaviour
{
    Transform target; 
    GameObject bubble;
    GameObject bone;
    public float smoothTime = 0.05F;
    private float yVelocity = 0.0F;
    private bool ActivateMagnet;
    private float newPosition;
    private float newPosition1;
    List<GameObject> bones = new List<GameObject>();

    // Update is called once per frame
    void Update()
    {
        print("magnet active or not " + GC_LevelManager.lvlManager.MagnetActivated);

        if (GC_LevelManager.lvlManager.MagnetActivated)
        {
            // Switching the range on also needs the bubble found in Start and an object named
            // magnetRange.
            if (bubble && GameObject.Find("magnetRange"))
            {
                GameObject.Find("magnetRange").GetComponent<CircleCollider2D>().enabled = true;
                GameObject.Find("magnetRange").GetComponent<SpriteRenderer>().enabled = true;

            }

        }
        else 
        { 
            GameObject.Find("magnetRange").GetComponent<CircleCollider2D>().enabled = false;
            GameObject.Find("magnetRange").GetComponent<SpriteRenderer>().enabled = false;
        }

        // Bones already in the list keep moving even after MagnetActivated turns off, because this
        // loop does not check the flag.
        for (int i = 0; i < bones.Count; i++)
        {
			bone = bones [i];
            // A destroyed bone stays in the list but tests false here, so it is skipped.
            if (bone)
            {
                bone.transform.position = Vector2.MoveTowards(bone.transform.position, target.position, 5f * Time.deltaTime);
            }
        } 
    }

    // Use this for initialization
    void Start()
    {
        bubble = GameObject.FindGameObjectWithTag("Bubble");
        target = bubble.transform;
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "bone")
        {
            print("bone name 1 " + other.gameObject.name); 
            bone = other.gameObject;
            if (!bones.Contains(bone))
                bones.Add(bone);


        }

    }



}
