/*
 * Runs the item bar. Clicking an Item-tagged scene object copies its sprite into the next free
 * slot and destroys it; pressing a filled slot hides it and spawns a copy that follows the
 * pointer. On release the slot returns and, if canUse is true, later slots shift down over it.
 * Slots fill in order, so itemNumber is both the count and the next empty slot.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ItemPanelManager : MonoBehaviour
{
    /// <summary>
    /// 根据图片数量知道物品总数，根据上限决定是否放入新物品
    /// 效果：一次拿出一个物品，可以连续拿出物品，物品栏不满就可以继续拿物品
    /// </summary>
    public List<GameObject> images;

    public int itemNumber; //物品数量

    private bool canMove;

    private GameObject target;

    private GameObject go;

    public bool canUse;

    public GameObject image;

    public Sprite im;

    private SoundManager sm;

    // Start is called before the first frame update
    void Start()
    {
        itemNumber = 0;
        canMove = false;

        sm = GameObject.Find("Sound").GetComponent<SoundManager>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            go = MouseClick.GetMouseObject();   //点到鼠标了

            if (go && go.tag == "Item")   //物品可以得到
            {
                AddItem(go);

                if (sm)
                {
                    sm.GetItemSound();
                }
            }

            if (go && go.tag == "ItemImage")   //物品可以用！
            {
                if (sm)
                {
                    sm.GetItemSound();
                }

                canMove = true;    //可以使用item，拖动它
                target = Instantiate(image, go.transform.position, go.transform.rotation);
                target.transform.localScale = new Vector3(0.2f, 0.2f, 0.2f);//设置大小，在预制体对应的个改变大小不成功!!!!!  UI的图片变换参数与其他不同
                target.GetComponent<SpriteRenderer>().sprite = go.GetComponent<Image>().sprite;  //获取需要覆盖的部分替身
                go.SetActive(false);
            }
        }
        else if (Input.GetMouseButton(0) && canMove)    //一直持续的js，方法一：常亮。 方法二：设置一个flag表示可以移动，规定不可以移动的条件。
        {
            //替身移动跟随   简单跟随就会傻，要用顿挫感的跟随
            Vector2 end = Camera.main.ScreenToWorldPoint(Input.mousePosition) + new Vector3(0.5f, 0.5f);
            // Lerp clamps its factor at 1, so at 100 frames a second or fewer the copy sits
            // exactly on the point offset (0.5, 0.5) from the pointer.
            target.transform.position = Vector2.Lerp(target.transform.position, end, 100 * Time.deltaTime);
        }
    }

    void LateUpdate()
    {

        // LateUpdate runs after all Update calls in the frame, so another script can set canUse on
        // the same release before it is read.
        if (Input.GetMouseButtonUp(0) && target)
        {
            //恢复go：
            go.SetActive(true);

            if (go == null) return;
            if (canUse)
            {
                // E.g. with items in slots 0 to 2 and slot 1 used, slot 1 takes slot 2's item,
                // slot 2 takes the empty slot 3, slot 3 is cleared, and itemNumber drops from 3 to
                // 2.
                SortItemBox(images.IndexOf(go));
                itemNumber--;
                canUse = false;
            }

            //删除替身
            Destroy(target);
            canMove = false;

        }
    }

    /// <summary>
    /// 添加物品到物品栏后需directly删除原本的物品
    /// </summary>
    /// <param name="item"></param>
    public void AddItem(GameObject item)
    {
        // At four items a further pickup is ignored and the scene object stays.
        if (itemNumber == 4)
        {
            return;
        }

        if (item.tag == "Item")
        {
            //物品位置替换
            images[itemNumber].GetComponent<Image>().sprite = item.GetComponent<SpriteRenderer>().sprite;
            images[itemNumber].GetComponent<Image>().color = new Color(1, 1, 1, 1);
            images[itemNumber].tag = "ItemImage";
            itemNumber++;

            //删除物品
            Destroy(item);
        }
    }

    private void SortItemBox(int index)
    {
        // Sprites, colours and tags move together, so the slot left empty can't be used.
        for (int i = index; i < images.Count; i++)
        {
            if (i + 1 == images.Count)
            {
                images[i].GetComponent<Image>().sprite = im;
                images[i].GetComponent<Image>().color = new Color(1, 1, 1, 0);
                images[i].tag = "Untagged";
                return;
            }
            images[i].GetComponent<Image>().sprite = images[i + 1].GetComponent<Image>().sprite;
            images[i].GetComponent<Image>().color = images[i + 1].GetComponent<Image>().color;
            images[i].tag = images[i + 1].tag;
        }

    }
}
