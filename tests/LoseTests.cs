/*
 * Checks two ways to fail. A clicked trap swaps its sprite and after about a second fades in
 * FaultImage, its text and ReStart, with NextLevel and Right gone. A Mom clone placed in the scene
 * fails the level within 0.05 s.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LoseTests : World
{
    [Fact]
    public void AClickedTrapAndASpawnedMonFailTheLevel()
    {
        GameObject mon = null;
        Level(1, () =>
        {
            Scenes.Show(Scenes.Make("Trap", 0, 2), "Trap").AddComponent<Trap>().faultImage = Scenes.Blank("TrapSprung");
            mon = Scenes.Show(GameObject.Prefab("Mom"), "Mom");
            mon.AddComponent<Mon>();
        });
        Player.Click(Find("Trap"));
        Assert.Equal("TrapSprung", SpriteOf("Trap"));
        Engine.Run(1.1f);
        Assert.True(Find<Image>("Canvas/FaultImage").color.a > 1);
        Assert.True(Find<Text>("Canvas/FaultImage/FaultImageText").color.a > 1);
        Assert.True(Find<Image>("Canvas/ReStart").color.a > 1);
        Assert.Null(Find("Canvas/NextLevel"));
        Assert.Null(Find("Canvas/Right"));

        ReStart();
        Assert.Null(Find("Canvas/ReStart"));
        // The Mom object from the setup serves as the template for a new clone at (3, 0).
        Object.Instantiate(mon, new Vector3(3, 0), new Quaternion());
        Engine.Run(0.05f);
        Assert.True(Find<Image>("Canvas/FaultImage").color.a > 0);
        Assert.NotNull(Find("Canvas/ReStart"));
    }
}
