using UnityEngine;

public class Ufo : MonoBehaviour
{
    public GameObject Ipad;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        // Matches spawned balls by their default clone name.
        if (collision.gameObject.name == "Ball(Clone)")
        {
            // Without a tablet prefab the UFO is removed but the ball is kept.
            if (Ipad)
            {
                Instantiate(Ipad, this.transform.position, this.transform.rotation);
                // hasBall false stops the table from following the pointer.
                GameObject.Find("Table").GetComponent<TableControll>().hasBall = false;
                Destroy(collision.gameObject);
            }
            Destroy(this.gameObject);
        }
    }
}
