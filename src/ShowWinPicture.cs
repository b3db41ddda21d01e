/*
 * Fades in a win or failure panel together with its buttons. The same script sits on either panel,
 * and Start picks the type from the object's name. ShowPic blocks clicks and starts the fade. Each
 * later frame adds deltaTime to the alpha until it passes 1, about one second.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowWinPicture : MonoBehaviour
{
    private bool showWinPic;
    private Image image;
    private float time;
    private GameObject nextLevel;
    private GameObject reStart;
    private bool winType;


    private void Awake()
    {
        // Looked up in Awake, before any Start deactivates these buttons, because GameObject.Find
        // returns only active objects.
        reStart = GameObject.Find("Canvas/ReStart");
        nextLevel = GameObject.Find("Canvas/NextLevel");
    }
    // Start is called before the first frame update
    void Start()
    {
        if (this.gameObject.name == "WinImage") winType = true;
        else winType = false;
        showWinPic = false;
        time = 0;
        image = this.GetComponent<Image>();
        reStart.SetActive(false);
        nextLevel.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if (showWinPic)
        {
            time += Time.deltaTime;
            // Alpha equals the elapsed time, so the panel and its first child's text reach full
            // opacity after about one second.
            image.color = new Color(1, 1, 1, time);
            image.transform.GetChild(0).GetComponent<Text>().color = new Color(1, 1, 1, time);
            // Runs on every frame of the fade, so HideButton, the button activation and
            // ShowInterstitialIE are each called once per frame until time passes 1.
            ChoseShowPicType();
            if (time > 1)
            {
                showWinPic = false;
            }
        }
    }
    private void ChoseShowPicType()
    {
        // A win shows both the next-level and restart buttons; a failure shows only restart.
        if (winType)
        {
            GameObject.Find("Canvas/ScenesManager").GetComponent<ScenesManager>().HideButton();
            nextLevel.SetActive(true);
            nextLevel.GetComponent<Image>().color = new Color(1, 1, 1, time);
            reStart.SetActive(true);
            reStart.GetComponent<Image>().color = new Color(1, 1, 1, time);
            AdmobInterface.instance.ShowInterstitialIE();
        }
        else
        {
            reStart.SetActive(true);
            reStart.GetComponent<Image>().color = new Color(1, 1, 1, time);
            GameObject.Find("Canvas/ScenesManager").GetComponent<ScenesManager>().HideButton();
            AdmobInterface.instance.ShowInterstitialIE();
        }
    }

    /// <summary>
    /// Nothing here turns clicks back on; ScenesManager.Start calls MouseClick.CanClick when a
    /// scene loads.
    /// </summary>
    public void ShowPic()
    {
        showWinPic = true;
        //没达成前禁止鼠标点击。
        MouseClick.CantClick();
    }

}
