/*
 * Builds the level grid from saved progress and lets the player pick and enter an unlocked level.
 * Start spawns one unlocked button per level reached, up to 20, and a locked button for each later
 * level below maxLevel. Only unlocked buttons go into images. A click on an unlocked button makes
 * it opaque and shows its preview sprite, and a click on the opaque button loads that scene.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SelectLevel : MonoBehaviour
{
    public GameObject levelImage;
    public GameObject levelImage1;
    private int maxLevel;
    public List<GameObject> images;

    private GameObject go;
    private GameObject pointObj;
    public int selectLevel;
    public List<Sprite> selectLevelImage;
    private GameObject selectImage;
    private int levelcount;
    private int levelMemory;

    // Start is called before the first frame update
    void Start()
    {
        selectLevel = 0;
        // On the first run 1 is stored, so level 1 is always unlocked.
        if (!PlayerPrefs.HasKey("unlockIndex"))
        {
            levelMemory = 1;
            PlayerPrefs.SetInt("unlockIndex", levelMemory);
        }
        else
        {
            levelMemory = PlayerPrefs.GetInt("unlockIndex");
        }

        levelcount = levelMemory;
        selectImage = GameObject.Find("SelectImage");
        maxLevel = SceneManager.sceneCountInBuildSettings - 1;
        if (levelcount > 20) levelcount = 20;
        // With 10 build scenes, maxLevel is 9. A saved value of 3 then gives unlocked buttons 1 to
        // 3 and locked buttons 4 to 8.
        for (int i = 1; i <= levelcount; i++)
        {
            go = Instantiate(levelImage, transform);
            go.transform.GetChild(0).GetComponent<Text>().text = i.ToString();
            images.Add(go);
        }
        for (int i = levelcount + 1; i < maxLevel; i++)
        {
            go = Instantiate(levelImage1, transform);
            go.transform.GetChild(0).GetComponent<Text>().text = i.ToString();
        }

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            pointObj = MouseClick.GetMouseObject();
            //如果点到物体，并且是自己时：
            if (!pointObj) return;
            // Opaque white marks the selected button, so a second click on it loads the level.
            // This test runs before the tag test and reads the Image of whatever object was
            // clicked.
            if (pointObj.GetComponent<Image>().color == new Color(1, 1, 1, 1))
            {
                SelectLevelToJump();
            }
            else if (pointObj.tag == "LevelImage" && images.Contains(pointObj))
            {
                // selectLevel is 1-based, with 0 meaning nothing is chosen. The earlier highlight
                // is made transparent only when one exists.
                if (selectLevel - 1 >= 0)
                    images[selectLevel - 1].GetComponent<Image>().color = new Color(1, 1, 1, 0);
                // Only unlocked buttons are in images, so a locked one is never chosen.
                selectLevel = images.IndexOf(pointObj) + 1;
                pointObj.GetComponent<Image>().color = new Color(1, 1, 1, 1);
                // selectLevelImage is indexed like images, so it needs at least one sprite per
                // unlocked button.
                selectImage.GetComponent<SpriteRenderer>().sprite = selectLevelImage[selectLevel - 1];
            }
        }
    }

    public void SelectLevelToJump()
    {
        // selectLevel equals the build index, so button 2 loads scene 2.
        SceneManager.LoadScene(selectLevel);
    }

    public void HomePage()
    {
        SceneManager.LoadScene(0);
    }
}
