/*
 * Finds the 2D collider under the mouse cursor for the click handlers, behind a static on/off
 * switch. CantClick clears canClick and CanClick sets it again. While it is false, GetMouseObject
 * returns null, so handlers that compare the result with their own object ignore the click.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 鼠标按下动作 
/// </summary>

public class MouseClick : MonoBehaviour
{

    private static bool canClick = true;

    /// <summary>
    /// 点击时获得的物体
    /// </summary> 
    public static GameObject GetMouseObject()
    {
        if (canClick)
        {
            //返回值储存之后判断用
            RaycastHit2D hit;
            //将点击屏幕的坐标转换到世界坐标系上（视图坐标系不可以用于raycast碰撞找物体）
            Vector3 worldPoint;
            worldPoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            Vector2 position = new Vector2(worldPoint.x, worldPoint.y);
            //从转换后的世界坐标处发射一条方向为零的射线，检测该点上的collider，并把碰撞的信息存储到hit里
            hit = Physics2D.Raycast(position, Vector2.zero);
            //使用射线：如果碰到collider2D如果有值的话，执行以下操作（返回物体）：
            if (hit.collider == null)
            {
                return null;
            }
            return hit.collider.gameObject;
        }
        return null;
    }

    public static void CanClick()
    {
        canClick = true;
    }
    public static void CantClick()
    {
        canClick = false;
    }

}
