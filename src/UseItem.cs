/*
 * Applies an item from the item panel to this scene object when the item's image is released over
 * it. OnTriggerStay2D passes the item's sprite name to AutoUseItem. If that name equals this
 * object's own sprite name, the object is made fully opaque and its level effect runs. Otherwise
 * the item is matched against what this object shows, such as a hammer on Red123 or a key on Lock.
 */
using UnityEngine;
using UnityEngine.UI;

public class UseItem : MonoBehaviour
{
    private GameObject Ipad;
    // Start is called before the first frame update
    void Start()
    {
        // GameObject.Find sees only active objects, so Ipad is null if no active object of that
        // name exists at Start. The Broom, Fish, UFO and IronHammer branches use it.
        Ipad = GameObject.Find("Ipad");
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void AutoUseItem(string itemName)
    {
        // For example, dragging the Broom item onto an object whose sprite is also named Broom
        // takes this branch. Dragging it anywhere else reaches the second switch, which has no
        // Broom case and does nothing.
        if (itemName == gameObject.GetComponent<SpriteRenderer>().sprite.name)
        {
            switch (itemName)
            {
                case "Lader":
                    this.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
                    // LevelCanWin's argument differs by item (1 here, 2 for the crossline).
                    GameObject.Find("BackGround").GetComponent<ClearManager>().LevelCanWin(1);
                    break;
                case "Broom":
                    this.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
                    // The shift is relative, 0.8 right and 0.8 down, and is applied again each
                    // time this case runs.
                    Ipad.transform.position += new Vector3(0.8f, -0.8f, 0f);
                    GameObject.Find("BackGround").GetComponent<ClearManager>().LevelCanWin(1);
                    break;
                case "Fish":
                    this.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
                    GameObject fish = GameObject.Find("鳄鱼");
                    // Subtracting -2 on x puts the target 2 units right of this object, and
                    // ObjMove eases the 鳄鱼 object there at speed 1. The Ipad jumps at once to the
                    // fish's current position, not to where it ends up.
                    fish.GetComponent<ObjMove>().SetMove(this.transform.position - new Vector3(-2, 0, 0), 1f);
                    Ipad.transform.position = fish.transform.position;
                    GameObject.Find("BackGround").GetComponent<ClearManager>().LevelCanWin(1);
                    break;
                case "UFO":
                    this.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
                    this.transform.GetChild(0).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
                    GameObject pot = GameObject.Find("坛子");
                    pot.GetComponent<SinMove>().SinMoveStart();
                    // The Ipad goes one unit below the 坛子 object, which SinMove then starts
                    // bobbing on its own. Unlike the other cases, this one doesn't call
                    // LevelCanWin.
                    Ipad.transform.position = pot.transform.position - new Vector3(0, 1f, 0);
                    break;
                case "Dish":
                    this.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
                    GameObject.Find("BackGround").GetComponent<ClearManager>().LevelCanWin(1);
                    break;
                case "Stick":
                    this.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
                    GameObject.Find("BackGround").GetComponent<ClearManager>().LevelCanWin(1);
                    // Items are now received by the first child instead of this object.
                    GetComponent<BoxCollider2D>().enabled = false;
                    transform.GetChild(0).GetComponent<BoxCollider2D>().enabled = true;
                    break;
                case "BaseballStick":
                    this.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
                    GameObject.Find("BackGround").GetComponent<ClearManager>().LevelCanWin(1);
                    GetComponent<BoxCollider2D>().enabled = false;
                    break;
                case "书 中":
                    this.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
                    GameObject.Find("BackGround").GetComponent<ClearManager>().LevelCanWin(1);
                    break;
                default:
                    break;
            }
            // Set for any matching name, including names that fall into the default case.
            GameObject.Find("Canvas").GetComponent<ItemPanelManager>().canUse = true;
        }
        else
        {
            // Most cases here set canUse only when this object's sprite name fits the item, so a
            // drop on the wrong target leaves it unchanged. IronHammer never sets it.
            switch (itemName)
            {
                case "Hammer":
                    SpriteRenderer targetRenderer = GetComponent<SpriteRenderer>();
                    if (targetRenderer.sprite.name == "Red123")
                    {
                        targetRenderer.color = new Color(1, 1, 1, 1);
                        // The parent is hidden by zeroing its alpha while this object becomes
                        // opaque. The object named Key is then moved onto this spot.
                        transform.parent.gameObject.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
                        GameObject.Find("Key").transform.position = transform.position;
                        GameObject.Find("Door").GetComponent<Door>().ShowMom();
                        GameObject.Find("Canvas").GetComponent<ItemPanelManager>().canUse = true;
                    }
                    break;
                case "IronHammer":
                    // With canWin true, hitting 碎片1 spawns a copy of the Ipad here and destroys
                    // this shard. Otherwise it opens the 門 door and calls ShowMom.
                    bool realWin = GameObject.Find("BackGround").GetComponent<ClearManager>().canWin;
                    SpriteRenderer shardRenderer = GetComponent<SpriteRenderer>();
                    if (shardRenderer.sprite.name == "碎片1")
                    {
                        if (realWin)
                        {
                            Instantiate(Ipad, this.transform.position, this.transform.rotation);
                            Destroy(this.gameObject);
                        }
                        else
                        {
                            GameObject.Find("门").GetComponent<Door>().OpenDoor();
                            GameObject.Find("门").GetComponent<Door>().ShowMom();
                        }
                    }
                    else if (shardRenderer.sprite.name == "碎片2")
                    {
                        // 碎片2 shows the FaultImage panel, and ShowPic also blocks further clicks.
                        GameObject.Find("Canvas/FaultImage").GetComponent<ShowWinPicture>().ShowPic();
                        Destroy(this.gameObject);
                    }
                    break;
                case "Key":
                    SpriteRenderer lockRenderer = GetComponent<SpriteRenderer>();
                    if (lockRenderer.sprite.name == "Lock")
                    {
                        GetComponent<Lock>().Unlock();
                        GameObject.Find("Canvas").GetComponent<ItemPanelManager>().canUse = true;
                    }
                    break;
                case "Stick":
                    SpriteRenderer crossLineRenderer = GetComponent<SpriteRenderer>();
                    if (crossLineRenderer.sprite.name == "CrossLine")
                    {
                        crossLineRenderer.color = new Color(1, 1, 1, 1);
                        GetComponent<ForwardMove>().GetMove();
                        GameObject.Find("BackGround").GetComponent<ClearManager>().LevelCanWin(2);
                        GameObject.Find("Canvas").GetComponent<ItemPanelManager>().canUse = true;
                    }
                    break;
                case "BaseballStick":
                    SpriteRenderer stickRenderer = GetComponent<SpriteRenderer>();
                    if (stickRenderer.sprite.name == "WithBaseballStick")
                    {
                        stickRenderer.color = new Color(1, 1, 1, 1);
                        GetComponent<CantGetMove>().GetMove();
                        GameObject.Find("Canvas").GetComponent<ItemPanelManager>().canUse = true;
                    }
                    break;
                case "Red":
                    SpriteRenderer redLineRenderer = GetComponent<SpriteRenderer>();
                    if (redLineRenderer.sprite.name == "RedLine")
                    {
                        redLineRenderer.color = new Color(1, 1, 1, 1);
                        // Red on RedLine starts the object named Car through MoveCar.
                        GameObject.Find("Car").GetComponent<Car>().MoveCar();
                        GameObject.Find("Canvas").GetComponent<ItemPanelManager>().canUse = true;
                    }
                    break;
                default:
                    break;
            }
        }
    }

    private void OnTriggerStay2D(Collider2D collision)
    {
        // Only overlapping objects tagged ItemImage count. GetMouseButtonUp is true only in the
        // release frame, so the item is applied only if a physics step with this overlap falls in
        // that frame.
        if (collision.tag != "ItemImage") return;
        if (Input.GetMouseButtonUp(0))
        {
            AutoUseItem(collision.GetComponent<SpriteRenderer>().sprite.name);
        }
    }
}
