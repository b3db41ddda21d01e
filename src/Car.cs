/*
 * Switches the car to the next sprite and shows the fault picture when it is clicked, or when the
 * mouse is released while an overlapping trigger shows a sprite named Red or Yellow. MoveCar
 * instead drives it off through ObjMove and leaves an iPad behind.
 */
using UnityEngine;

public class Car : MonoBehaviour
{

    public GameObject ipad;
    public Transform move;
    private GameObject go;

    public Sprite next;

    void Start()
    {

    }

    void Update()                       //混合使用触摸事件和碰撞事件，否则出现问题！！！触摸事件加到模型上。
    {
        if (Input.GetMouseButtonDown(0))
        {
            go = MouseClick.GetMouseObject();

            if (go == gameObject)
            {
                GetComponent<SpriteRenderer>().sprite = next;
                GameObject.Find("Canvas/FaultImage").GetComponent<ShowWinPicture>().ShowPic();
            }
        }
    }

    void OnTriggerStay2D(Collider2D collision)
    {
        // OnTriggerStay2D runs in physics steps, so a release counts only if a step falls in the
        // one frame where GetMouseButtonUp is true.
        if (Input.GetMouseButtonUp(0))
        {
            if (collision.GetComponent<SpriteRenderer>().sprite.name == "Red")
            {
                GetComponent<SpriteRenderer>().sprite = next;
                GameObject.Find("Canvas/FaultImage").GetComponent<ShowWinPicture>().ShowPic();
            }
            else if (collision.GetComponent<SpriteRenderer>().sprite.name == "Yellow")
            {
                GetComponent<SpriteRenderer>().sprite = next;
                GameObject.Find("Canvas/FaultImage").GetComponent<ShowWinPicture>().ShowPic();
            }
        }
    }

    /// <summary>
    /// The car moves to move.position at a speed of 1, and an iPad is spawned where
    /// the car started.
    /// </summary>
    public void MoveCar()
    {
        GetComponent<ObjMove>().SetMove(move.position, 1);
        Instantiate(ipad, transform.position, transform.rotation);
    }
}
