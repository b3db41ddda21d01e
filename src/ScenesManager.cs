/*
 * Runs scene flow and the two-position camera of a level. Start turns clicks back on, takes the
 * level number from the build index and shows it. LateUpdate eases the camera toward x 0 or x 7.6
 * by leftView, which ToLeft and ToRight flip while swapping the visible arrow button. NextLevel
 * stores the highest level reached under unlockIndex before loading it, and StartGame opens the
 * last scene in the build list.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ScenesManager : MonoBehaviour
{
    public bool Clear;
    public float Smooth;
    public int Level;
    public GameObject leftButton;
    public GameObject rightButton;
    public GameObject msgText;
    private bool leftView = true;
    // Start is called before the first frame update
    void Start()
    {
        // The click flag is static and ShowWinPicture.ShowPic clears it, so each scene load sets
        // it again here.
        MouseClick.CanClick();
        Level = SceneManager.GetActiveScene().buildIndex;
        if (msgText)
        {
            msgText.GetComponent<Text>().text = "Level " + Level.ToString();
        }
        if (leftButton)
        {
            leftButton.SetActive(false);
        }
    }

    public void ReStart()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    private void LateUpdate()
    {
        if (leftView)
        {
            // Each frame covers Smooth*deltaTime of the remaining gap. For example, Smooth 5 at 60
            // fps moves about 8% of the distance per frame.
            Camera.main.transform.position = Vector3.Lerp(Camera.main.transform.position, new Vector3(0, 0, -10f), Smooth * Time.deltaTime);
        }
        else
        {
            Camera.main.transform.position = Vector3.Lerp(Camera.main.transform.position, new Vector3(7.6f, 0, -10f), Smooth * Time.deltaTime);
        }

    }

    public void ToRight()
    {
        leftView = false;
        rightButton.SetActive(false);
        leftButton.SetActive(true);
    }

    public void ToLeft()
    {
        leftView = true;
        leftButton.SetActive(false);
        rightButton.SetActive(true);
    }
    public void HideButton()
    {
        leftButton.SetActive(false);
        rightButton.SetActive(false);
    }
    public void SelectLevel()
    {
        StartGame();
    }

    public void NextLevel()
    {
        // Level is the build index, so finishing scene 3 loads scene 4. It stores 4 if the saved
        // value is missing or lower, so the saved value never goes down here.
        ++Level;
        if (!PlayerPrefs.HasKey("unlockIndex"))
        {
            PlayerPrefs.SetInt("unlockIndex", Level);
        }
        else if (PlayerPrefs.GetInt("unlockIndex") < Level)
        {
            PlayerPrefs.SetInt("unlockIndex", Level);
        }
        SceneManager.LoadScene(Level);
    }

    public void MainMenu()
    {
        SceneManager.LoadScene(0);
    }

    public void StartGame()
    {
        SceneManager.LoadScene(SceneManager.sceneCountInBuildSettings - 1);
    }
}
