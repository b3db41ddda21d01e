/*
 * Reacts when an item is released over this box. A KeyShape moves the inside object to the box's
 * position and destroys the box. Hammer or IronHammer opens the object named 門 through its OpenBox
 * instead. In each of these cases canUse on the item panel is set again.
 */
using UnityEngine;

public class UnlockBox : MonoBehaviour
{
    public GameObject inside;

    private void OnTriggerStay2D(Collider2D collision)
    {
        if (Input.GetMouseButtonUp(0))
        {
            if (collision.GetComponent<SpriteRenderer>().sprite.name == "KeyShape")
            {
                // The inside object is moved, not spawned, so it must already exist in the scene.
                inside.transform.position = transform.position;
                GameObject.Find("Canvas").GetComponent<ItemPanelManager>().canUse = true;
                Destroy(this.gameObject);
            }
            else if (collision.GetComponent<SpriteRenderer>().sprite.name == "Hammer")
            {
                Hammer();
                GameObject.Find("Canvas").GetComponent<ItemPanelManager>().canUse = true;
            }
            else if (collision.GetComponent<SpriteRenderer>().sprite.name == "IronHammer")
            {
                Hammer();
                GameObject.Find("Canvas").GetComponent<ItemPanelManager>().canUse = true;
            }
        }
    }

    private void Hammer()
    {

        GameObject.Find("门").GetComponent<OpenBox>().Open();
    }
}
