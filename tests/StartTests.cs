/*
 * From the menu scene, which is expected to show the banner, StartGame opens SelectLevel with
 * unlockIndex 1. That scene has a single button, tagged LevelImage and labelled 1.
 */
using System.Linq;
using admob;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class StartTests : World
{
    [Fact]
    public void TheMenuShowsTheBannerAndStartGameOpensTheLevelSelectOfUnlockIndex()
    {
        Scenes.Register();
        Load(0);
        Assert.Contains("example-banner", Admob.Instance().banners);

        Find<ScenesManager>("Canvas/ScenesManager").StartGame();
        Engine.Run(0.05f);
        Assert.Equal("SelectLevel", SceneManager.GetActiveScene().name);
        Assert.Equal(1, PlayerPrefs.GetInt("unlockIndex"));
        Transform button = Find("SelectLevel").transform.Cast<Transform>().Single();
        Assert.Equal("LevelImage", button.tag);
        Assert.Equal("1", button.GetChild(0).GetComponent<UnityEngine.UI.Text>().text);
    }
}
