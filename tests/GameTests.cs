/*
 * Plays two mini-games built in each level's setup: a table that carries a ball toward a UFO, and
 * a start button that drops items through a trigger zone. Each test plays a winning path, then
 * runs ReStart and plays a losing path. It checks the slot sprites, WinImage, FaultImage and when
 * the ReStart button appears.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests : World
{
    [Fact]
    public void TheBallOnTheTableFollowsThePointerHitsTheUfoOrFallsAndFails()
    {
        Level(1, () =>
        {
            Scenes.Show(Scenes.Make("BallItem", -5, 3), "Ball").tag = "Item";
            GameObject table = Scenes.Show(Scenes.Make("Table", 0, -2), "Table");
            table.AddComponent<Rigidbody2D>().gravityScale = 0;
            var control = table.AddComponent<TableControll>();
            control.pos = Scenes.Make("BallPoint", 0, -1, table.transform).transform;
            // The ball is a prefab clone, so later lookups use the name Ball(Clone).
            control.Ball = Scenes.Show(GameObject.Prefab("Ball"), "Ball");
            control.Ball.AddComponent<Rigidbody2D>().gravityScale = 0;
            control.Ball.AddComponent<Ball>();
            Scenes.Show(Scenes.Make("UFO", 3, 2), "UFO").AddComponent<Ufo>().Ipad = Scenes.ItemPrefab("UfoIpad", "Ipad");
        });
        Player.Click(Find("BallItem"));
        // Dropping the ball from slot 0 onto the table at (0, -2) is expected to seat it at
        // BallPoint, one unit higher, and leave the slot Empty.
        Player.Drag(Find("Canvas/Slot0").transform.position, new Vector3(0, -2));
        Assert.Equal(new Vector3(0, -1), Find("Ball(Clone)").transform.position);
        Assert.Equal("Empty", Find<Image>("Canvas/Slot0").sprite.name);
        // Pressing for one frame moves the table to the pointer. Releasing sends the ball off,
        // which removes the ball and the UFO and leaves the UFO's Ipad at (3, 2).
        Player.Aim(new Vector3(1, -2));
        Input.Press();
        Engine.Frame();
        Assert.Equal(new Vector3(1, -2), Find("Table").transform.position);
        Input.Release();
        Engine.Run(1);
        Assert.Null(Find("UFO"));
        Assert.Null(Find("Ball(Clone)"));
        Assert.Equal(new Vector3(3, 2), Find("UfoIpad(Clone)").transform.position);
        Assert.False(Find<TableControll>("Table").hasBall);

        ReStart();
        // With gravity on, the ball falls instead. ReStart must not be showing at 1.5 s, but must
        // be showing by 2.5 s.
        Find<TableControll>("Table").Ball.GetComponent<Rigidbody2D>().gravityScale = 1;
        Player.Click(Find("BallItem"));
        Player.Drag(Find("Canvas/Slot0").transform.position, new Vector3(0, -2));
        Player.Click(new Vector3(-6, -2));
        Engine.Run(1.5f);
        Assert.Null(Find("Canvas/ReStart"));
        Engine.Run(1);
        Assert.True(Find("Ball(Clone)").transform.position.y < -10);
        Assert.NotNull(Find("Canvas/ReStart"));
    }

    static GameObject Drop() => GameObject.Find("Drop(Clone)");

    static void StartDrops(FallenDown.ItemType type)
    {
        // In the test below, all three list entries are the one drop object, so setting element 0
        // sets the type of every drop.
        Find<CreateFallenItem>("Trigger").fallenItems[0].GetComponent<FallenDown>().itemType = type;
        Player.Click(Find("StartButton"));
    }

    static void CatchADrop()
    {
        while (!Drop()) Engine.Frame();
        Player.Click(Drop());
        Engine.Run(0.1f);
    }

    [Fact]
    public void TheStartButtonDropsItemsAndACaughtIpadWinsABombFailsAndASixthMissedIpadFails()
    {
        Level(1, () =>
        {
            Scenes.Show(Scenes.Make("StartButton", -5, 0), "Start").AddComponent<FifteenStart>();
            GameObject trigger = Scenes.Make("Trigger", 0, 4);
            var create = trigger.AddComponent<CreateFallenItem>();
            GameObject drop = Scenes.Show(GameObject.Prefab("Drop"), "Drop");
            drop.AddComponent<FallenDown>();
            for (int i = 0; i < 3; i++) create.fallenItems.Add(drop);
            var zone = trigger.AddComponent<BoxCollider2D>();
            zone.isTrigger = true;
            zone.size = new Vector2(10, 1);
            zone.offset = new Vector2(0, -2);
        });
        StartDrops(FallenDown.ItemType.Ipad);
        Assert.Equal(Color.red, Find<SpriteRenderer>("StartButton").color);
        Assert.False(Find<BoxCollider2D>("StartButton").enabled);
        // The first drop is expected between 0.45 and 0.55 s. An uncaught Ipad brings up ReStart
        // between 2.85 and 3.35 s in total (0.45 + 0.1 + 2.3 + 0.5).
        Engine.Run(0.45f);
        Assert.Null(Drop());
        Engine.Run(0.1f);
        Assert.NotNull(Drop());
        Engine.Run(2.3f);
        Assert.Null(Find("Canvas/ReStart"));
        Engine.Run(0.5f);
        Assert.NotNull(Find("Canvas/ReStart"));

        ReStart();
        StartDrops(FallenDown.ItemType.Ipad);
        CatchADrop();
        Assert.True(Find<Image>("Canvas/WinImage").color.a > 0);

        ReStart();
        StartDrops(FallenDown.ItemType.Boom);
        CatchADrop();
        Assert.True(Find<Image>("Canvas/FaultImage").color.a > 0);
        Assert.Null(Find("Canvas/NextLevel"));
    }
}
