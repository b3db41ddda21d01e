/*
 * Pairs each shelf book under child 0 with a hidden fallen-book sprite under child 1 at the same
 * index. A click on a LastFind-tagged shelf book reveals its partner and drops both from the
 * lists. When the last shelf book goes, an iPad is spawned where it stood and ClearManager
 * rechecks the win state.
 */
using System.Collections.Generic;
using UnityEngine;

public class BookManager : MonoBehaviour
{
    public List<GameObject> Books;       //所有的书包括可以收纳的书+一本落下的书，落下的书需要合法的点击才行，被选中的书应当消失
    public List<GameObject> FallenBooks; //所有落下的书，拷贝的Books队列作为初值

    public GameObject iPad;

    private GameObject go;

    void Start()
    {
        // Books are appended in child order, so the Nth child of child 0 must match the Nth child
        // of child 1; entries already in the inspector lists are kept, not cleared.
        foreach (Transform child in gameObject.transform.GetChild(0))
        {
            Books.Add(child.gameObject);
        }
        foreach (Transform fallenBook in gameObject.transform.GetChild(1))
        {
            FallenBooks.Add(fallenBook.gameObject);
            fallenBook.gameObject.GetComponent<SpriteRenderer>().enabled = false;
        }
    }

    void Update()
    {
        ClickItem(Books, FallenBooks);
    }

    public void ClickItem(List<GameObject> books, List<GameObject> fallenBooks)
    {
        if (Input.GetMouseButtonDown(0))
        {
            go = MouseClick.GetMouseObject();

            if (go == null)
            {
                return;
            }

            if (go.tag == "LastFind")       //只有最后查看的书才能被点击，检测合法性
            {
                for (int i = 0; i < books.Count; i++)
                {
                    if (books[i] == go)     //若该物体存在，则
                    {
                        // The same index is used in both lists, so removing from both keeps the
                        // pairing aligned.
                        int index = books.IndexOf(go);    //获取该物体的下标

                        //List直接做为参数，引用的传递可能造成破坏！

                        fallenBooks[index].GetComponent<SpriteRenderer>().enabled = true;  //显示层打开
                        fallenBooks.RemoveAt(index);    //在准确的书架上移除落下的图片
                        books.Remove(go);     //移除可以点击的和已经非法点击的书本

                        if (books.Count == 0)
                        {
                            //显示Ipad出现
                            Instantiate(iPad, go.transform.position, go.transform.rotation);
                            // LevelCanWin(0) hits its default case, so no limit flag is set; it
                            // only reruns CanWin for the current level.
                            GameObject.Find("BackGround").GetComponent<ClearManager>().LevelCanWin(0);
                        }

                        Destroy(go);    //物体移除
                    }
                }
            }
        }
    }

}
