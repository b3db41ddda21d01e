using UnityEngine;

public class PosterDown : MonoBehaviour
{
    public Sprite next;
    public GameObject ipad;
    public Transform point;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }

    private void OnTriggerStay2D(Collider2D collision)
    {
        // Fires while the dragged Claw sprite overlaps and the button is released in that frame.
        if (collision.GetComponent<SpriteRenderer>().sprite.name == "Claw" && Input.GetMouseButtonUp(0))
        {
            this.GetComponent<SpriteRenderer>().sprite = next;
            Instantiate(ipad, point.position, point.rotation);
            // Disabling the collider stops further triggers, so the tablet spawns once.
            this.GetComponent<BoxCollider2D>().enabled = false;
        }
    }
}
