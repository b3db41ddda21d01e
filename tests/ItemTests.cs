/*
 * Covers the four-slot item bar on the canvas. Clicking an item fills the first free slot,
 * dragging a slot onto a target uses that item there, and the slots after a used one close up to
 * the left. Slots reads each slot's sprite name in order, with Empty for a free slot. Slot gives a
 * slot's world position for drags.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ItemTests : World
{
    /// <summary>
    /// Makes a visible object at (x, y) named after its sprite and tags it Item so a click collects
    /// it.
    /// </summary>
    static GameObject Item(string name, float x, float y)
    {
        GameObject item = Scenes.Show(Scenes.Make(name, x, y), name);
        item.tag = "Item";
        return item;
    }

    static string[] Slots() => Find<ItemPanelManager>("Canvas").images.Select(s => s.GetComponent<Image>().sprite.name).ToArray();

    static Vector3 Slot(int i) => Find("Canvas/Slot" + i).transform.position;

    [Fact]
    public void AClickedItemGoesIntoTheNextSlotUntilFourAndAFreshOneWaitsHalfASecond()
    {
        Level(1, () =>
        {
            Item("Fresh", -5, 2).AddComponent<ItemPause>();
            for (int i = 0; i < 4; i++) Item("Item" + i, -3 + 2 * i, 2);
        });
        // A fresh item ignores a click at once and accepts one after 0.5 s. It then fills slot 0,
        // which gets the ItemImage tag, and the GetItem clip plays.
        Player.Click(Find("Fresh"));
        Assert.NotNull(Find("Fresh"));
        Engine.Run(0.5f);
        Player.Click(Find("Fresh"));
        Assert.Null(Find("Fresh"));
        Assert.Equal(new[] { "Fresh", "Empty", "Empty", "Empty" }, Slots());
        Assert.Equal("ItemImage", Find("Canvas/Slot0").tag);
        Assert.Equal("GetItem", Find<AudioSource>("Sound").clip.name);
        Assert.True(Find<AudioSource>("Sound").isPlaying);

        // Four clicks with three free slots fill them in order and leave Item3 in the scene.
        for (int i = 0; i < 4; i++) Player.Click(Find("Item" + i));
        Assert.Equal(new[] { "Fresh", "Item0", "Item1", "Item2" }, Slots());
        Assert.NotNull(Find("Item3"));
    }

    [Fact]
    public void ADroppedItemActsOnItsTargetAndTheSlotsAfterItShiftLeft()
    {
        Level(1, () =>
        {
            Item("Lader", -4, 2);
            Item("Key", -2, 2);
            Item("Rope", 0, 2);
            GameObject place = Scenes.Show(Scenes.Make("LaderPlace", -4, -1), "Lader");
            place.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.3f);
            place.AddComponent<UseItem>();
            GameObject safe = Scenes.Show(Scenes.Make("Safe", 4, -1), "Safe");
            GameObject lockOfSafe = Scenes.Show(Scenes.Make("Lock", 4, -1, safe.transform), "Lock");
            lockOfSafe.AddComponent<Lock>();
            lockOfSafe.AddComponent<UseItem>();
        });
        // Collecting all three fills slots 0 to 2 with Lader, Key and Rope. The safe's collider
        // stays off while its lock is present.
        foreach (string item in new[] { "Lader", "Key", "Rope" }) Player.Click(Find(item));
        Assert.False(Find<BoxCollider2D>("Safe").enabled);

        // The Key from slot 1, dropped on the lock, removes the lock, enables the safe and shifts
        // Rope left. The freed slot 2 is untagged and fully transparent.
        Player.Drag(Slot(1), new Vector3(4, -1));
        Assert.Null(Find("Safe/Lock"));
        Assert.True(Find<BoxCollider2D>("Safe").enabled);
        Assert.Equal(new[] { "Lader", "Rope", "Empty", "Empty" }, Slots());
        Assert.Equal("Untagged", Find("Canvas/Slot2").tag);
        Assert.Equal(0, Find<Image>("Canvas/Slot2").color.a);

        // The ladder place goes from alpha 0.3 to 1 and sets limit1 on BackGround.
        Player.Drag(Slot(0), new Vector3(-4, -1));
        Assert.Equal(1, Find<SpriteRenderer>("LaderPlace").color.a);
        Assert.True(Find<ClearManager>("BackGround").limit1);
        Assert.Equal(new[] { "Rope", "Empty", "Empty", "Empty" }, Slots());

        // A drop on empty ground at (0, -1) leaves the bar unchanged and no dragged copy behind.
        Player.Drag(Slot(0), new Vector3(0, -1));
        Assert.Equal(new[] { "Rope", "Empty", "Empty", "Empty" }, Slots());
        Assert.NotNull(Find("Canvas/Slot0"));
        Assert.Null(Find("Dragged(Clone)"));
    }

    [Fact]
    public void UnlockBoxPosterDownAndTheCarTakeTheirItems()
    {
        Level(1, () =>
        {
            string[] items = { "KeyShape", "Claw", "Red", "Red" };
            for (int i = 0; i < 4; i++) Item(items[i], -3 + 2 * i, 3);
            Scenes.Make("Crown", 6, 4);
            Scenes.Show(Scenes.Make("LockedBox", -5, 0), "LockedBox").AddComponent<UnlockBox>().inside = Find("Crown");
            var poster = Scenes.Show(Scenes.Make("Poster", -2, 0), "Poster").AddComponent<PosterDown>();
            poster.next = Scenes.Blank("PosterDown");
            poster.ipad = Scenes.ItemPrefab("PosterIpad", "Ipad");
            poster.point = Scenes.Make("PosterPoint", -2, -1.5f).transform;
            GameObject car = Scenes.Show(Scenes.Make("Car", 2, 0), "Car");
            car.AddComponent<ObjMove>();
            var carScript = car.AddComponent<Car>();
            carScript.next = Scenes.Blank("CarCrashed");
            carScript.ipad = Scenes.ItemPrefab("CarIpad", "Ipad");
            carScript.move = Scenes.Make("CarStop", 2, 2).transform;
            Scenes.Show(Scenes.Make("RedLine", 5, -1), "RedLine").AddComponent<UseItem>();
        });
        // Clicks by position collect the four items in order: KeyShape, Claw, Red, Red.
        for (int i = 0; i < 4; i++) Player.Click(new Vector3(-3 + 2 * i, 3));

        // The box is removed and the crown it holds moves to the box's place at (-5, 0). The other
        // three items shift left and the last slot is cleared.
        Player.Drag(Slot(0), new Vector3(-5, 0));
        Assert.Null(Find("LockedBox"));
        Assert.Equal(new Vector3(-5, 0), Find("Crown").transform.position);
        Assert.Equal(new[] { "Claw", "Red", "Red", "Empty" }, Slots());
        Assert.Equal("Untagged", Find("Canvas/Slot3").tag);
        Assert.Equal(0, Find<Image>("Canvas/Slot3").color.a);

        Player.Drag(Slot(0), new Vector3(-2, 0));
        Assert.Equal("PosterDown", SpriteOf("Poster"));
        Assert.Equal(new Vector3(-2, -1.5f), Find("PosterIpad(Clone)").transform.position);

        // Using an item on the red line spawns the car's Ipad at the car's start (2, 0) and moves
        // the car up, without failing the level. Using one on the car itself shows CarCrashed, and
        // ReStart appears within 0.1 s.
        Player.Drag(Slot(1), new Vector3(5, -1));
        Assert.Equal(new Vector3(2, 0), Find("CarIpad(Clone)").transform.position);
        Assert.True(Find("Car").transform.position.y > 0);
        Assert.Null(Find("Canvas/ReStart"));

        Player.Drag(Slot(1), Find("Car").transform.position);
        Assert.Equal("CarCrashed", SpriteOf("Car"));
        Engine.Run(0.1f);
        Assert.NotNull(Find("Canvas/ReStart"));
    }
}
