/*
 * Each frame enables this object's box collider only while the object named 门 shows a sprite also
 * named 门.
 */
using UnityEngine;

public class Baseball : MonoBehaviour
{
    private GameObject door;


    void Start()
    {
        door = GameObject.Find("门");



    }

    void Update()
    {
        if (door.GetComponent<SpriteRenderer>().sprite.name == "门")
        {
            GetComponent<BoxCollider2D>().enabled = true;
        }
        else
        {
            GetComponent<BoxCollider2D>().enabled = false;
        }
    }
}
