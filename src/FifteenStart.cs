/*
 * A click on this object starts the spawner on the object named Trigger, then disables its own
 * collider and tints itself red.
 */
using UnityEngine;

public class FifteenStart : MonoBehaviour
{
    private GameObject go;

    void Start()
    {
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            go = MouseClick.GetMouseObject();
            if (go == gameObject)
            {
                GameObject.Find("Trigger").GetComponent<CreateFallenItem>().Trigger();
                GetComponent<BoxCollider2D>().enabled = false;
                GetComponent<SpriteRenderer>().color = Color.red;
            }
        }
    }
}
