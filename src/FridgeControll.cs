/*
 * Opens the fridge in two clicks: the first picks the left or right door sprite by which side the
 * click lands on, the second shows the fully open sprite, disables the collider and moves
 * insideItem[0] to that side's point. With notItem set, the second click puts the item at the
 * fridge and destroys the fridge.
 */
using System.Collections.Generic;
using UnityEngine;

public class FridgeControll : MonoBehaviour
{
    public List<Sprite> fridgeState;
    private SpriteRenderer sr;
    private GameObject go;

    private bool open;

    public List<GameObject> insideItem;
    public List<Transform> itemPoint;
    private bool left;

    public bool notItem;


    // Start is called before the first frame update
    void Start()
    {
        sr = GetComponent<SpriteRenderer>();
        open = false;
    }

    // Update is called once per frame
    void Update()
    {
        OpenMoreDoor();
    }

    void GetLeft()
    {
        // A click left of the fridge's centre gives a positive difference, e.g. fridge at x 2 and
        // click at 1.5 gives 0.5, so fridgeState[0] is shown.
        if (go.transform.position.x - Camera.main.ScreenToWorldPoint(Input.mousePosition).x > 0)
        {
            sr.sprite = fridgeState[0];
            left = true;
            open = true;
        }
        else
        {
            sr.sprite = fridgeState[1];
            left = false;
            open = true;
        }
    }

    void OpenMoreDoor()
    {
        if (Input.GetMouseButtonDown(0))
        {
            go = MouseClick.GetMouseObject();
            if (!go) return;

            if (go == gameObject)
            {
                if (!open)
                {
                    GetLeft();
                }
                else
                {
                    sr.sprite = fridgeState[2];
                    GetComponent<BoxCollider2D>().enabled = false;
                    if (notItem)
                    {
                        insideItem[0].transform.position = transform.position;
                        Destroy(gameObject);
                        return;
                    }
                    // The points pair crosswise: left false uses itemPoint[0], left true
                    // itemPoint[1].
                    if (!left)
                    {
                        insideItem[0].transform.position = itemPoint[0].position;
                    }
                    else
                    {
                        insideItem[0].transform.position = itemPoint[1].position;
                    }
                }

            }

        }
    }


}
