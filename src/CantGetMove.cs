/*
 * Idles until GetMove starts a timed motion. Each frame, Move steps the object by the shape for
 * moveType and checks that type's end action, which fires once time passes 1.2 seconds. The end
 * actions reset the object through StopMove and then, per type, show the fault picture, open the
 * curtain, nudge the iPad down and set limit1, or send 妈妈改 walking.
 */
using UnityEngine;

/// <summary>
/// Runs a one-shot motion that lasts until time, the seconds elapsed, passes 1.2; then it
/// runs an end action that depends on moveType.
/// </summary>
public class CantGetMove : MonoBehaviour
{
    //通常点开Ipad后出现的不可获取物体，都是运动物体，落叶，落石，一只手出现

    public enum MoveType
    {
        SinMove,
        FallMove,
        MomWithBaseball,
        IpadWithBaseball,
        TrunMomWithBaseball,

    }

    private bool canMove;  //物体准备移动并删除
    private float time;

    private Vector3 pos;

    public MoveType moveType;

    void Start()
    {
        time = 0;
        canMove = false;
        pos = transform.position;           //记录起点坐标
    }

    void Update()
    {
        if (canMove)
        {
            Move();
        }
    }

    public void Move()
    {
        switch (moveType)
        {
            case MoveType.SinMove:
                // The end check runs before time grows, so it sees last frame's total, and in the
                // ending frame the position just reset still takes one more step below.
                StopMove();

                time += Time.deltaTime;
                // Velocity is sin(10t), so the object bobs between its start and 0.2 units above
                // it, about 1.9 cycles in 1.2 seconds.
                transform.position += new Vector3(0, Time.deltaTime * Mathf.Sin(time * 10));  //正弦运动
                break;
            case MoveType.FallMove:
                Fault();

                time += Time.deltaTime;
                // Velocity grows as -10t, giving a drop of about 5t², some 7.2 units by t = 1.2.
                transform.position += new Vector3(0, Time.deltaTime * -10 * time);            //自由下落   

                break;
            case MoveType.MomWithBaseball:
                Baseball();

                time += Time.deltaTime;
                // A steady 0.8 units per second, close to 1 unit of rise over the motion.
                transform.position += new Vector3(0, Time.deltaTime * 0.8f);

                break;
            case MoveType.IpadWithBaseball:
                GetIpad();

                time += Time.deltaTime;
                transform.position += new Vector3(0, Time.deltaTime * 0.8f);

                break;
            case MoveType.TrunMomWithBaseball:
                TurnMom();

                time += Time.deltaTime;
                transform.position += new Vector3(0, Time.deltaTime * 0.8f);
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// 用于物体运动结束后调用，没有物体是这种情况
    /// </summary>
    private void StopMove()
    {
        if (time > 1.2f)   //运动一秒钟
        {
            GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);   //透明不可见，应当移动图片到下一层，用于半场景二
            transform.position = pos;     //物体复位
            canMove = false;
        }
    }

    private void Fault()
    {
        if (time > 1.2f)   //运动一秒钟
        {
            GameObject.Find("Canvas/FaultImage").GetComponent<ShowWinPicture>().ShowPic();
            StopMove();
        }
    }

    private void Baseball()
    {
        if (time > 1.2f)   //运动一秒钟
        {
            StopMove();                     //调用停止运动功能
            GameObject.Find("正窗帘/窗帘右").GetComponent<OpenBox>().Open();//打开窗帘
            Destroy(gameObject);
        }
    }


    private void GetIpad()
    {
        if (time > 1.2f)   //运动一秒钟
        {
            StopMove();                               //调用停止运动功能
            // Lowers the object named Ipad by 0.3 units and sets limit1, which LevelCanWin follows
            // with a CanWin check.
            GameObject.Find("Ipad").transform.position += new Vector3(0, -0.3f, 0);
            GameObject.Find("BackGround").GetComponent<ClearManager>().LevelCanWin(1);
            Destroy(gameObject);
        }
    }

    private void TurnMom()
    {
        if (time > 1.2f)   //运动一秒钟
        {
            StopMove();     //调用停止运动功能
            GameObject mom = GameObject.Find("妈妈改");
            mom.GetComponent<ObjMove>().SetMove(new Vector3(0.75f, 0), 2f);
            GameObject.Find("Canvas/FaultImage").GetComponent<ShowWinPicture>().ShowPic();
        }
    }


    /// <summary>
    /// 用于管理没有物体激活的状态，让不可获取物体初始化。
    /// </summary>
    public void GetMove()
    {
        // A call during a motion is ignored, so time is not restarted.
        if (canMove == true) return;
        canMove = true;
        time = 0;
        GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);   //不透明可见，应当移动图片到下一层，用于半场景二
    }

}
