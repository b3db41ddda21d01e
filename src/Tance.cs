/*
 * A click on this object reveals Trap1 and Trap2 and starts FaultBoy moving through
 * CantGetMove.GetMove. Its triggers also swap sprites with other objects. Entering one that shows
 * Tance swaps that sprite with sp, and leaving one that shows TanceL swaps them back, with temp
 * holding the outgoing sprite.
 */
using UnityEngine;

public class Tance : MonoBehaviour
{
    public Sprite sp;
    private Sprite temp;
    private GameObject go;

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
            // A null go never equals this object, so blocked or empty clicks fall through.
            if (go == this.gameObject)
            {
                GameObject.Find("Trap1").GetComponent<SpriteRenderer>().enabled = true;
                GameObject.Find("Trap2").GetComponent<SpriteRenderer>().enabled = true;
                GameObject.Find("FaultBoy").GetComponent<CantGetMove>().GetMove();
            }
        }


    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.GetComponent<SpriteRenderer>().sprite.name == "Tance")
        {
            temp = collision.GetComponent<SpriteRenderer>().sprite;
            collision.GetComponent<SpriteRenderer>().sprite = sp;
            // sp now holds the other object's old sprite. If the sprite it just gave away was
            // named TanceL, the exit handler swaps them back when that object leaves.
            sp = temp;
        }
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.GetComponent<SpriteRenderer>().sprite.name == "TanceL")
        {
            temp = collision.GetComponent<SpriteRenderer>().sprite;
            collision.GetComponent<SpriteRenderer>().sprite = sp;
            sp = temp;
        }
    }


}
