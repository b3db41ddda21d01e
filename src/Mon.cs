using UnityEngine;

public class Mon : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Shows the fault screen as soon as this object exists, so spawning it ends the level as
        // lost.
        GameObject.Find("Canvas/FaultImage").GetComponent<ShowWinPicture>().ShowPic();
    }

    // Update is called once per frame
    void Update()
    {

    }
}
