/*
 * Drops the item straight down at a speed picked once in Start from its type's range. A click on
 * it ends the round: an Ipad shows the win picture, a Boom or Mom the fault picture, and the item
 * is destroyed.
 */
using UnityEngine;

public class FallenDown : MonoBehaviour
{
    private GameObject go;

    public enum ItemType
    {
        Ipad,
        Boom,
        Mom,
    }

    public ItemType itemType;

    private float speed;

    void Start()
    {
        switch (itemType)
        {
            case ItemType.Ipad:
                // Float Random.Range includes both ends, so an Ipad falls at 7 to 10 units per
                // second, faster than Mom at 4 to 8 and Boom at 1 to 3.
                speed = Random.Range(7f, 10f);
                break;
            case ItemType.Boom:
                speed = Random.Range(1f, 3f);
                break;
            case ItemType.Mom:
                speed = Random.Range(4f, 8f);
                break;
            default:
                break;
        }

    }

    void Update()
    {
        transform.position -= new Vector3(0, Time.deltaTime * speed);

        if (Input.GetMouseButtonDown(0))
        {
            go = MouseClick.GetMouseObject();
            if (go == gameObject)
            {
                switch (itemType)
                {
                    case ItemType.Ipad:
                        GameObject.Find("Canvas/WinImage").GetComponent<ShowWinPicture>().ShowPic();
                        Destroy(gameObject);
                        break;
                    case ItemType.Boom:
                        GameObject.Find("Canvas/FaultImage").GetComponent<ShowWinPicture>().ShowPic();
                        Destroy(gameObject);
                        break;
                    case ItemType.Mom:
                        GameObject.Find("Canvas/FaultImage").GetComponent<ShowWinPicture>().ShowPic();
                        Destroy(gameObject);

                        break;
                    default:
                        break;
                }
            }
        }
    }
}
