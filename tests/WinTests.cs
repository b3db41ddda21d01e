/*
 * Tests how a level is won or failed: clicks on the tagged Ipad, ClearManager's canWin flag set by
 * clicks or LevelCanWin, and the win or fault screen that follows as simulated time runs. Each
 * test builds levels through World.Level, then drives player and engine in order.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WinTests : World
{
    static void Ipad() => Scenes.Show(Scenes.Make("Ipad", 2, 1), "Ipad").tag = "Ipad";

    [Fact]
    public void InADefaultLevelTheSecondIpadClickWinsAndTheBoyIsHidden()
    {
        Level(1, () =>
        {
            Ipad();
            Scenes.Show(Scenes.Make("Boy", -2, 1), "Boy", false);
        });
        // A first click only makes the level winnable, and the Ipad stays in place.
        Player.Click(Find("Ipad"));
        Assert.True(Find<ClearManager>("BackGround").canWin);
        Assert.NotNull(Find("Ipad"));

        Player.Click(Find("Ipad"));
        // Partway through the fade the win image is about half opaque, and after a further 0.6
        // seconds the win text and buttons are shown.
        Engine.Run(0.5f);
        Assert.InRange(Find<Image>("Canvas/WinImage").color.a, 0.4f, 0.6f);
        Engine.Run(0.6f);
        Text text = Find<Text>("Canvas/WinImage/WinImageText");
        Assert.Equal(LocalizationManager.GetInstance.GetValue("Win"), text.text);
        Assert.True(text.color.a > 1);
        Assert.NotNull(Find("Canvas/NextLevel"));
        Assert.NotNull(Find("Canvas/ReStart"));
        Assert.Null(Find("Canvas/Left"));
        Assert.Null(Find("Canvas/Right"));
        Assert.True(Find<ScenesManager>("Canvas/ScenesManager").Clear);
        Assert.Null(Find("Ipad"));
        Assert.Equal(0, Find<SpriteRenderer>("Boy").color.a);
        // Once the level is cleared, pointing at a slot picks up no object.
        Player.Aim(Find("Canvas/Slot0").transform.position);
        Engine.Frame();
        Assert.Null(MouseClick.GetMouseObject());
    }

    [Fact]
    public void Level2WantsLimit1OrItsFaultBoyFailsItAndLevel9WantsLimits1And2()
    {
        Level(9, () =>
        {
            Ipad();
            Scenes.Show(Scenes.Make("FaultBoy", -2, 1), "FaultBoy", false).AddComponent<CantGetMove>().moveType = CantGetMove.MoveType.FallMove;
        });
        var clear = Find<ClearManager>("BackGround");
        // Level 9 stays unwinnable with limit 1 alone and needs limit 2 as well.
        clear.LevelCanWin(1);
        Assert.False(clear.canWin);
        clear.LevelCanWin(2);
        Assert.True(clear.canWin);

        Load(2);
        Player.Click(Find("Ipad"));
        // Without LevelCanWin(1) the click doesn't win, and the FaultBoy drops below y 1.
        Assert.False(Find<ClearManager>("BackGround").canWin);
        Engine.Run(0.5f);
        Assert.True(Find("FaultBoy").transform.position.y < 1);
        Engine.Run(1);
        Assert.True(Find<Image>("Canvas/FaultImage").color.a > 0);
        Assert.NotNull(Find("Canvas/ReStart"));
        Assert.Null(Find("Canvas/NextLevel"));

        // After the restart, giving limit 1 before the click lets the same level clear.
        ReStart();
        Find<ClearManager>("BackGround").LevelCanWin(1);
        Player.Click(Find("Ipad"));
        Assert.True(Find<ScenesManager>("Canvas/ScenesManager").Clear);
    }
}
