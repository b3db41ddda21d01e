/*
 * Once Trigger is called, drops a random item from fallenItems about every half second at a random
 * x within 1.5 of this object. Whatever stays in its trigger area is destroyed, and the fault
 * picture shows once more than five iPads have reached it.
 */
using System.Collections.Generic;
using UnityEngine;

public class CreateFallenItem : MonoBehaviour
{
    private Vector3 createPoint;

    public List<GameObject> fallenItems;
    private float time;
    private int ipadCount;
    private bool trigger;

    void Start()
    {
        time = 0;
        ipadCount = 0;
        trigger = false;
    }

    void Update()
    {
        if (!trigger)
        {
            return;
        }
        time += Time.deltaTime;
        createPoint = new Vector3(Random.Range(-1.5f, 1.5f), 0, 0);

        if (time > 0.5f) //0.5秒钟生成1个落石
        {
            RandomItem(Random.Range(0, 100));
        }
    }

    private void RandomItem(int roll)
    {
        // A roll of 0 to 99 picks fallenItems[0] 10% of the time, [1] 30% and [2] 60%; the list
        // needs three entries.
        if (roll < 10)
        {
            Instantiate(fallenItems[0], transform.position + createPoint, transform.rotation);
        }
        else if (roll < 40)
        {
            Instantiate(fallenItems[1], transform.position + createPoint, transform.rotation);
        }
        else
        {
            Instantiate(fallenItems[2], transform.position + createPoint, transform.rotation);
        }

        time = 0;
    }

    void OnTriggerStay2D(Collider2D collision)
    {
        // Each collider reaching this trigger must carry FallenDown.
        if (collision.GetComponent<FallenDown>().itemType == FallenDown.ItemType.Ipad)
        {
            ipadCount++;
        }
        if (ipadCount > 5)
        {
            GameObject.Find("Canvas/FaultImage").GetComponent<ShowWinPicture>().ShowPic();
        }
        Destroy(collision.gameObject);
    }

    public void Trigger()
    {
        trigger = true;
    }
}
