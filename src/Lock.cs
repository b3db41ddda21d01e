using UnityEngine;

public class Lock : MonoBehaviour
{
    private GameObject parent;

    // Start is called before the first frame update
    void Start()
    {
        // Needs a parent with a BoxCollider2D; the parent stays unclickable until Unlock.
        parent = transform.parent.gameObject;
        parent.GetComponent<BoxCollider2D>().enabled = false;
    }

    // Update is called once per frame
    void Update()
    {

    }
    //解锁
    public void Unlock()
    {
        parent.GetComponent<BoxCollider2D>().enabled = true;
        Destroy(this.gameObject);
    }

}
