/*
 * Clicking the object turns its renderer on, spawns an iPad at its position and removes its box
 * collider. As a trigger it also trades sprites: an object entering with Tance, or leaving with
 * TanceL, takes sp, and the sprite it gave up is kept in sp for the next trade.
 */
using UnityEngine;

public class Dong : MonoBehaviour
{
    private GameObject go;
    public Sprite sp;  //中间状态
    private Sprite temp;
    public GameObject ipad;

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
                GetComponent<SpriteRenderer>().enabled = true;
                Instantiate(ipad, transform.position, transform.rotation);
                Destroy(GetComponent<BoxCollider2D>());
            }
        }
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.GetComponent<SpriteRenderer>().sprite.name == "Tance")
        {
            temp = collision.GetComponent<SpriteRenderer>().sprite;
            collision.GetComponent<SpriteRenderer>().sprite = sp;
            sp = temp;
        }
    }

    void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.GetComponent<SpriteRenderer>().sprite.name == "TanceL")
        {
            temp = collision.GetComponent<SpriteRenderer>().sprite;
            collision.GetComponent<SpriteRenderer>().sprite = sp;
            sp = temp;
        }

    }
}
