/*
 * Holds the per-level win state. Clicking an Ipad-tagged object first runs CanWin, which sets
 * canWin from the ScenesManager level and the limit flags, then CantWin, which starts failure
 * motions on some levels. Once canWin is true, the next Ipad click shows the win picture, marks
 * the level clear, hides the button and destroys the iPad.
 */
using UnityEngine;

public class ClearManager : MonoBehaviour
{
    //确保变量具有以下含义：----起止不动，中途按需激活
    public bool canWin;  //初始物品状态

    private GameObject go;

    public bool limit1;  //场景一物体限制：限制条件1
    public bool limit2;  //场景二物体限制：限制条件2
    public bool limit3;  //场景三物体限制：限制条件3

    void Start()
    {
        canWin = false;
        limit1 = false;
        limit2 = false;
        limit3 = false;
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))   //只有鼠标点击才监测
        {
            go = MouseClick.GetMouseObject();
            if (go == null)   //检测要激活的物体是否存在（也就是是否点到物体了）
            {
                return;
            }

            // A win needs canWin set by an earlier click or LevelCanWin, so on a level with no
            // limits the first Ipad click arms it and a second takes it.
            if (canWin)    //场景的所有条件都满足后才赢
            {
                //标记1出现为通关条件
                if (go.tag == "Ipad")
                {
                    //判断当前是否是场景二，如果是，则这个人要消失
                    if (GameObject.Find("Boy"))
                    {
                        // When a "Boy" exists, it is set transparent.
                        GameObject.Find("Boy").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);

                    }
                    GameObject.Find("Canvas/WinImage").GetComponent<ShowWinPicture>().ShowPic();//显示胜利画面，方法在show脚本上
                    GameObject.Find("Canvas/ScenesManager").GetComponent<ScenesManager>().Clear = true;//通关通知保存manager
                    GameObject.Find("Canvas/ScenesManager").GetComponent<ScenesManager>().HideButton();//隐藏手机按钮
                    Destroy(go);//销毁物体
                }
            }
            else
            {
                if (go.tag == "Ipad")  //只有限制条件初始满足的情况下才变为可通关
                {
                    CanWin();   //看限制条件是否能达到，如果能达到执行赢的条件
                    // CantWin runs even right after CanWin armed the win, so on levels 2, 6, 9 and
                    // 18 one click can do both.
                    CantWin();   //看限制条件是否能够遇到，如果遇到停止赢的过程
                }
            }
        }
    }

    /// <summary>
    /// 遇到场景限制则启动这个函数
    /// </summary>
    private void CantWin()
    {
        switch (GameObject.Find("Canvas/ScenesManager").GetComponent<ScenesManager>().Level)
        {
            case 2:
                GameObject.Find("FaultBoy").GetComponent<CantGetMove>().GetMove();
                break;
            case 6:
                GameObject.Find("FaultBoy").GetComponent<CantGetMove>().GetMove();
                GameObject.Find("Trap1").GetComponent<SpriteRenderer>().enabled = true;
                GameObject.Find("Trap2").GetComponent<SpriteRenderer>().enabled = true;
                break;
            case 9:
                GameObject.Find("FaultBoy").GetComponent<CantGetMove>().GetMove();
                break;
            case 18:
                GameObject.Find("FaultBoy").GetComponent<CantGetMove>().GetMove();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 一个物体状态改变后，使用这个函数，用于检测满足条件（场景）
    /// 也用于push物体状态后启动检测（场景）
    /// </summary>
    private void CanWin()
    {
        switch (GameObject.Find("Canvas/ScenesManager").GetComponent<ScenesManager>().Level)    //场景判定
        {
            case 2:
                // Listed levels need limit1, level 9 also limit2; any other level arms on its
                // first check. In this class only Start sets canWin back to false.
                if (limit1) canWin = true;
                break;
            case 3:
                if (limit1) canWin = true;
                break;
            case 6:
                if (limit1) canWin = true;
                break;
            case 7:
                if (limit1) canWin = true;
                break;
            case 9:
                if (limit1 && limit2) canWin = true;
                break;
            case 11:
                if (limit1) canWin = true;
                break;
            case 17:
                if (limit1) canWin = true;
                break;
            case 18:
                if (limit1) canWin = true;
                break;
            default:
                canWin = true;
                break;
        }
    }

    /// <summary>
    /// Values 1 to 3 set the matching limit; any other value sets none but still runs CanWin, e.g.
    /// 0 on level 3 leaves canWin false unless limit1 is set.
    /// </summary>
    public void LevelCanWin(int i)  //管理限制条件
    {
        switch (i)
        {
            case 1:
                limit1 = true;
                break;
            case 2:
                limit2 = true;
                break;
            case 3:
                limit3 = true;
                break;
            default:
                break;
        }
        CanWin();
    }
}
