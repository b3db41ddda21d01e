/*
 * Opens a box when it is clicked. It swaps in the open sprite and turns off the collider, so later
 * clicks miss it. If InsideItem is set, it spawns a copy at point. UnlockBox also calls Open
 * directly on the object named 门.
 */
using UnityEngine;

public class OpenBox : MonoBehaviour
{
    public Sprite OpenState;
    public GameObject InsideItem;
    private GameObject go;
    public Transform point;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            go = MouseClick.GetMouseObject();
            //如果点到物体，并且是自己时：
            if (go == null) return;
            if (go == this.gameObject)
            {
                Open();
            }
        }
    }

    public void Open()
    {
        this.GetComponent<SpriteRenderer>().sprite = OpenState;
        this.GetComponent<BoxCollider2D>().enabled = false;

        if (InsideItem)
        {
            Instantiate(InsideItem, point.position, point.rotation);
        }

    }
}
