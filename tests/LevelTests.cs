/*
 * Checks level selection and the per-scene manager. With unlockIndex 25, the select scene shows
 * twenty level buttons and one locked button. A first click marks a level and shows its preview; a
 * second click on the marked level loads it. ScenesManager labels the level, pans the camera and
 * loads scenes. unlockIndex is raised as levels are passed but is never lowered.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LevelTests : World
{
    [Fact]
    public void TheSelectUnlocksUpToTwentyLevelsAndASecondClickLoadsTheChosenOne()
    {
        Level(1, () => { });
        PlayerPrefs.SetInt("unlockIndex", 25);
        Load(22);
        var buttons = Find("SelectLevel").transform.Cast<Transform>().ToList();
        Assert.Equal(21, buttons.Count);
        Assert.All(buttons.Take(20), b => Assert.Equal("LevelImage(Clone)", b.gameObject.name));
        Assert.Equal("LockedImage(Clone)", buttons[20].gameObject.name);
        Assert.Equal("21", buttons[20].GetChild(0).GetComponent<Text>().text);
        // Buttons are placed by hand in rows of seven, two units apart, so that clicks can hit
        // them. For example, button 8 goes to (-4, 1).
        for (int i = 0; i < buttons.Count; i++) buttons[i].position = new Vector3(-6 + i % 7 * 2, 3 - i / 7 * 2);

        // Marking button 4 clears button 2's mark (alpha 0) and shows Preview5.
        Player.Click(buttons[2].gameObject);
        Player.Click(buttons[4].gameObject);
        Assert.Equal(0, buttons[2].GetComponent<Image>().color.a);
        Assert.Equal(1, buttons[4].GetComponent<Image>().color.a);
        Assert.Equal("Preview5", SpriteOf("SelectImage"));
        // Clicks on the locked button 21 change nothing: the choice stays at level 5.
        Player.Click(buttons[20].gameObject);
        Player.Click(buttons[20].gameObject);
        Assert.Equal(5, Find<SelectLevel>("SelectLevel").selectLevel);
        Assert.Equal("Preview5", SpriteOf("SelectImage"));
        Player.Click(buttons[4].gameObject);
        Assert.Equal(5, SceneManager.GetActiveScene().buildIndex);

        Load(22);
        Find<SelectLevel>("SelectLevel").HomePage();
        Engine.Frame();
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void AScenesManagerLabelsTheLevelMovesTheCameraAndLoadsScenes()
    {
        Level(3, () => { });
        var manager = Find<ScenesManager>("Canvas/ScenesManager");
        Assert.Equal("Level 3", Find<Text>("Canvas/LevelText").text);
        Assert.Null(Find("Canvas/Left"));
        manager.ToRight();
        Engine.Run(2);
        // ToRight pans the camera 7.6 units within 2 s and hides Right. ToLeft pans it back to 0.
        Assert.Equal(7.6, Camera.main.transform.position.x, 0.01);
        Assert.Null(Find("Canvas/Right"));
        manager.ToLeft();
        Engine.Run(2);
        Assert.Equal(0, Camera.main.transform.position.x, 0.01);
        Assert.Null(Find("Canvas/Left"));
        Assert.NotNull(Find("Canvas/Right"));

        // ReStart destroys this manager along with its scene, so later steps look it up again.
        manager.ReStart();
        Engine.Run(0.05f);
        Assert.False(manager);
        Assert.Equal(3, Find<ScenesManager>("Canvas/ScenesManager").Level);

        Find<ScenesManager>("Canvas/ScenesManager").NextLevel();
        Engine.Run(0.05f);
        Assert.Equal(4, PlayerPrefs.GetInt("unlockIndex"));
        Find<ScenesManager>("Canvas/ScenesManager").NextLevel();
        Engine.Run(0.05f);
        Assert.Equal(5, PlayerPrefs.GetInt("unlockIndex"));
        PlayerPrefs.SetInt("unlockIndex", 9);
        Find<ScenesManager>("Canvas/ScenesManager").NextLevel();
        Engine.Run(0.05f);
        Assert.Equal(6, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(9, PlayerPrefs.GetInt("unlockIndex"));

        Find<ScenesManager>("Canvas/ScenesManager").MainMenu();
        Engine.Frame();
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
    }
}
