/*
 * Lets a ball item be dropped onto a table that then follows the mouse. When a collider with a
 * sprite named Ball is released over it, it spawns a Ball at pos and sets hasBall. It also
 * re-enables the item panel and removes its own collider and rigidbody. While hasBall is true and
 * the left button is held, the table tracks the cursor, and Ufo clears hasBall when the ball hits
 * it.
 */
using UnityEngine;

public class TableControll : MonoBehaviour
{

    public Transform pos;
    public GameObject Ball;
    private Rigidbody2D rigid;
    private float x;
    public bool hasBall;

    // Start is called before the first frame update
    void Start()
    {
        hasBall = false;
        rigid = this.GetComponent<Rigidbody2D>();

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButton(0) && hasBall)
        {
            // Mouse z is 0, so the point comes back at the camera's z, which ScenesManager keeps
            // at -10. Adding 10 puts the table at z 0.
            transform.position = Camera.main.ScreenToWorldPoint(Input.mousePosition) + new Vector3(0, 0, 10);
        }
    }

    private void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.GetComponent<SpriteRenderer>().sprite.name == "Ball" && Input.GetMouseButtonUp(0))
        {
            Instantiate(Ball, pos.position, pos.rotation);
            hasBall = true;
            GameObject.Find("Canvas").GetComponent<ItemPanelManager>().canUse = true;
            Destroy(GetComponent<BoxCollider2D>());
            Destroy(rigid);
        }

    }
}
