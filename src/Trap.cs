using UnityEngine;

public class Trap : MonoBehaviour
{
    private GameObject go;
    public Sprite faultImage;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        //鼠标有按下才交互
        if (Input.GetMouseButtonDown(0))
        {
            // Returns null while the win or fault panel is showing, so traps cannot fire then.
            go = MouseClick.GetMouseObject();
            //如果点到物体，并且是自己时：
            if (go == null) return;
            if (go == this.gameObject)
            {
                Fault();
            }
        }
    }

    private void Fault()
    {
        GetComponent<SpriteRenderer>().sprite = faultImage;
        GameObject.Find("Canvas/FaultImage").GetComponent<ShowWinPicture>().ShowPic();
        GameObject.Find("Canvas/ScenesManager").GetComponent<ScenesManager>().HideButton();
        // Disabled so the fault cannot fire twice.
        GetComponent<BoxCollider2D>().enabled = false;
    }
}
