/*
 * Swaps the door between its sprite and otherState, flipping open, when the door is clicked or
 * when OpenDoor is called while it is shut. ShowMom spawns mom at (0.6, -0.54) from the door, only
 * while open.
 */
using UnityEngine;

public class Door : MonoBehaviour
{
    public Sprite otherState;
    private GameObject go;
    private Sprite temp;
    private SpriteRenderer sr;
    public bool open;

    public GameObject mom;

    void Start()
    {
        sr = GetComponent<SpriteRenderer>();
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            ClickDoor();
        }
    }

    public void ShowMom()
    {
        if (open)
        {
            Instantiate(mom, transform.position + new Vector3(0.6f, -0.54f, 0), transform.rotation);
        }

    }

    public void ClickDoor()
    {
        go = MouseClick.GetMouseObject();
        if (go && go == gameObject)
        {
            temp = sr.sprite;
            sr.sprite = otherState;
            otherState = temp;
            open = !open;
        }
    }

    public void OpenDoor()
    {
        // Unlike a click, OpenDoor never closes the door.
        if (open) return;
        temp = sr.sprite;
        sr.sprite = otherState;
        otherState = temp;
        open = !open;
    }
}
