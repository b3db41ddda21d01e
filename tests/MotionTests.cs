/*
 * Times the movement scripts over simulated seconds. ObjMove, SinMove and ForwardMove are started
 * by their public calls and sampled mid-motion. Each CantGetMove type runs for 1.2 s on its own
 * object and is checked for what it does at the end.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MotionTests : World
{
    [Fact]
    public void ObjMoveReachesItsTargetSinMoveBobsAndForwardMoveRisesForASecond()
    {
        Level(1, () =>
        {
            Scenes.Make("Mover").AddComponent<ObjMove>();
            Scenes.Make("Pot").AddComponent<SinMove>();
            Scenes.Make("Stick").AddComponent<ForwardMove>();
        });
        Find<ObjMove>("Mover").SetMove(new Vector3(3, 1), 5);
        Find<SinMove>("Pot").SinMoveStart();
        Find<ForwardMove>("Stick").GetMove();
        GameObject stick = Find("Stick");
        Engine.Run(0.3f);
        // Pot bobs up to about 0.15–0.21 by 0.3 s and is back near 0 at 0.6 s. Stick is near 1.2
        // then, and is switched off near 2 at 1.1 s.
        Assert.InRange(Find("Pot").transform.position.y, 0.15f, 0.21f);
        Engine.Run(0.3f);
        Assert.InRange(Find("Pot").transform.position.y, -0.02f, 0.05f);
        Assert.InRange(stick.transform.position.y, 1.1f, 1.3f);
        Assert.True(stick.activeInHierarchy);
        Engine.Run(0.5f);
        Assert.InRange(stick.transform.position.y, 1.95f, 2.1f);
        Assert.False(stick.activeInHierarchy);
        Engine.Run(3);
        // By 4.1 s in all, the mover sits exactly on the target given to SetMove.
        Assert.True(Find("Mover").transform.position == new Vector3(3, 1));
    }

    static void Mover(string name, CantGetMove.MoveType type) =>
        Scenes.Show(Scenes.Make(name, 0, 2), name, false).AddComponent<CantGetMove>().moveType = type;

    [Fact]
    public void EachCantGetMoveRunsForOnePointTwoSecondsThenEndsItsOwnWay()
    {
        Level(1, () =>
        {
            Mover("Leaf", CantGetMove.MoveType.SinMove);
            Mover("Hand", CantGetMove.MoveType.MomWithBaseball);
            Mover("Bat", CantGetMove.MoveType.IpadWithBaseball);
            Mover("Rock", CantGetMove.MoveType.FallMove);
            Mover("TurningMom", CantGetMove.MoveType.TrunMomWithBaseball);
            Scenes.Box("窗帘右", 4, 0, null).transform.parent = Scenes.Make("正窗帘", 4, 0).transform;
            Scenes.Make("Ipad", -4, 0);
            Scenes.Make("妈妈改", 2, 0).AddComponent<ObjMove>();
        });
        foreach (string name in new[] { "Leaf", "Hand", "Bat", "TurningMom" }) Find<CantGetMove>(name).GetMove();
        // At 0.6 s Leaf is opaque and above its start. By 1.3 s it is transparent and back at y 2.
        // A new GetMove makes it opaque again.
        Engine.Run(0.6f);
        Assert.Equal(1, Find<SpriteRenderer>("Leaf").color.a);
        Assert.True(Find("Leaf").transform.position.y > 2);
        Assert.Null(Find("Canvas/ReStart"));
        Engine.Run(0.7f);
        Assert.Equal(0, Find<SpriteRenderer>("Leaf").color.a);
        Assert.InRange(Find("Leaf").transform.position.y, 1.98f, 2.02f);
        Find<CantGetMove>("Leaf").GetMove();
        Assert.Equal(1, Find<SpriteRenderer>("Leaf").color.a);

        // The other three runs have ended: Hand and Bat are gone, the curtain sprite and the Ipad
        // have changed, limit1 is set, 妈妈改 has moved left and FaultImage shows.
        Assert.Null(Find("Hand"));
        Assert.Equal("窗帘右Open", SpriteOf("正窗帘/窗帘右"));
        Assert.Null(Find("Bat"));
        Assert.Equal(-0.3f, Find("Ipad").transform.position.y, 0.001);
        Assert.True(Find<ClearManager>("BackGround").limit1);
        Assert.True(Find("妈妈改").transform.position.x < 2);
        Assert.True(Find<Image>("Canvas/FaultImage").color.a > 0);

        ReStart();
        // Rock runs alone after ReStart, so the ReStart that appears between 1 and 1.3 s comes
        // from its fall.
        Find<CantGetMove>("Rock").GetMove();
        Engine.Run(1);
        Assert.True(Find("Rock").transform.position.y < -2);
        Assert.Null(Find("Canvas/ReStart"));
        Engine.Run(0.3f);
        Assert.NotNull(Find("Canvas/ReStart"));
    }
}
