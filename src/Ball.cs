/*
 * Keeps the ball still until the first mouse press, then launches it at (5, 5); in every frame it
 * is below y = -10 it calls the fault picture's ShowPic.
 */
using UnityEngine;

public class Ball : MonoBehaviour
{
    private bool start;
    private Rigidbody2D rigid;

    void Start()
    {
        start = false;
        rigid = GetComponent<Rigidbody2D>();
    }

    void Update()
    {
        if (transform.position.y < -10)
        {
            GameObject.Find("Canvas/FaultImage").GetComponent<ShowWinPicture>().ShowPic();
        }

        // Once launched, the click check is skipped for good.
        if (start) return;
        if (Input.GetMouseButtonDown(0))
        {
            start = true;
            rigid.velocity = new Vector2(5, 5);  //给物体某个方向一个初速度（持续的速度，因为力有大小方向，速度没有）
        }
    }

    void OnCollisionEnter2D(Collision2D collision)
    {

    }
}
