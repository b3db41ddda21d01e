/*
 * A click on this book spawns fallBook at pos and destroys the book; with hasMom set, the same
 * click also shows the fault picture.
 */
using UnityEngine;

public class Book : MonoBehaviour
{
    private GameObject go;

    public GameObject fallBook;
    public Transform pos;

    public bool hasMom;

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
                Instantiate(fallBook, pos.position, pos.rotation);
                if (hasMom)
                {
                    GameObject.Find("Canvas/FaultImage").GetComponent<ShowWinPicture>().ShowPic();
                }
                Destroy(gameObject);
            }
        }
    }
}
