/*
 * Clicks through puzzle objects and checks what each one changes: a box, a door, fridges, a light
 * switch, a hole, a probe, a baseball and books. Objects are built from named blank sprites and
 * item prefabs, so the checks can read the sprite names that result.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PuzzleTests : World
{
    /// <summary>
    /// Builds a fridge at (x, -1) with three state sprites. Its inside item is placed away at (8,
    /// 4), and its two item points sit 0.3 to the right and to the left.
    /// </summary>
    static void Fridge(string name, float x, bool notItem)
    {
        var fridge = Scenes.Show(Scenes.Make(name, x, -1), name).AddComponent<FridgeControll>();
        fridge.fridgeState.AddRange(new[] { Scenes.Blank("LeftOpen"), Scenes.Blank("RightOpen"), Scenes.Blank("AllOpen") });
        fridge.insideItem.Add(Scenes.Make(name + "Milk", 8, 4));
        fridge.itemPoint.Add(Scenes.Make(name + "RightPoint", x + 0.3f, -1).transform);
        fridge.itemPoint.Add(Scenes.Make(name + "LeftPoint", x - 0.3f, -1).transform);
        fridge.notItem = notItem;
    }

    [Fact]
    public void BoxesDoorsAndFridgesOpenAsTheyAreClicked()
    {
        Level(1, () =>
        {
            Scenes.Box("Box", -5, 2, Scenes.ItemPrefab("Key"));
            var door = Scenes.Show(Scenes.Make("Door", -2, 2), "DoorShut").AddComponent<Door>();
            door.otherState = Scenes.Blank("DoorOpen");
            door.mom = Scenes.Show(GameObject.Prefab("DoorMom"), "Mom", false);
            Fridge("Fridge", 2, false);
            Fridge("EmptyFridge", 5, true);
        });
        // The first click opens the box and drops the Key 1.5 below it. The key is renamed so the
        // second click can be seen to add no new clone.
        Player.Click(Find("Box"));
        Assert.Equal("BoxOpen", SpriteOf("Box"));
        Assert.Equal(new Vector3(-5, 0.5f), Find("Key(Clone)").transform.position);
        Find("Key(Clone)").name = "FirstKey";
        Player.Click(Find("Box"));
        Assert.Null(Find("Key(Clone)"));

        var door = Find<Door>("Door");
        // ShowMom on a shut door shows nothing. After a click and OpenDoor, the door is open and
        // ShowMom puts the Mom at (-1.4, 1.46); a further click shuts it.
        door.ShowMom();
        Assert.Null(Find("DoorMom(Clone)"));
        Player.Click(Find("Door"));
        door.OpenDoor();
        Assert.True(door.open);
        Assert.Equal("DoorOpen", SpriteOf("Door"));
        door.ShowMom();
        Assert.Equal(new Vector3(-1.4f, 1.46f), Find("DoorMom(Clone)").transform.position);
        Player.Click(Find("Door"));
        Assert.False(door.open);
        Assert.Equal("DoorShut", SpriteOf("Door"));

        // Clicks 0.3 left and right of the centre open the two sides in turn. With both open, the
        // milk sits at the left item point (1.7, -1).
        Player.Click(new Vector3(1.7f, -1));
        Assert.Equal("LeftOpen", SpriteOf("Fridge"));
        Player.Click(new Vector3(2.3f, -1));
        Assert.Equal("AllOpen", SpriteOf("Fridge"));
        Assert.Equal(new Vector3(1.7f, -1), Find("FridgeMilk").transform.position);
        // On the fridge with notItem set, a second right-side click removes the fridge and leaves
        // its milk at the fridge's own position.
        Player.Click(new Vector3(5.3f, -1));
        Assert.Equal("RightOpen", SpriteOf("EmptyFridge"));
        Player.Click(new Vector3(5.3f, -1));
        Assert.Null(Find("EmptyFridge"));
        Assert.Equal(new Vector3(5, -1), Find("EmptyFridgeMilk").transform.position);
    }

    [Fact]
    public void LightsAHoleAProbeAndTheBaseballAnswerTheirClicks()
    {
        Level(1, () =>
        {
            var light = Scenes.Show(Scenes.Make("Switch", -5, 2), "Switch").AddComponent<LightButton>();
            light.lights = new Material { name = "Dark" };
            for (int i = 0; i < 2; i++)
            {
                GameObject lamp = Scenes.Show(Scenes.Make("Lamp" + i, -5 + i, 4), "Lamp", false);
                lamp.GetComponent<SpriteRenderer>().material = new Material { name = "Lit" + i };
                light.gos.Add(lamp);
            }
            var dong = Scenes.Show(Scenes.Make("Dong", -2, 2), "Hole").AddComponent<Dong>();
            dong.GetComponent<SpriteRenderer>().enabled = false;
            dong.ipad = Scenes.ItemPrefab("DongIpad", "Ipad");
            Scenes.Show(Scenes.Make("Tance", 1, 2), "Tance").AddComponent<Tance>();
            for (int i = 1; i <= 2; i++) Scenes.Show(Scenes.Make("Trap" + i, i, 4), "Trap", false).GetComponent<SpriteRenderer>().enabled = false;
            Scenes.Show(Scenes.Make("FaultBoy", 3, 4), "FaultBoy", false).AddComponent<CantGetMove>();
            Scenes.Show(Scenes.Make("门", 5, 2), "门", false);
            Scenes.Show(Scenes.Make("Baseball", 5, -1), "Baseball").AddComponent<Baseball>();
        });
        // The first switch click gives Lamp1 the Dark material. The second click gives both lamps
        // Lamp0's Lit0.
        Player.Click(Find("Switch"));
        Assert.Equal("Dark", Find<SpriteRenderer>("Lamp1").material.name);
        Player.Click(Find("Switch"));
        Assert.Equal("Lit0", Find<SpriteRenderer>("Lamp0").material.name);
        Assert.Equal("Lit0", Find<SpriteRenderer>("Lamp1").material.name);

        // The hidden hole shows itself, drops its Ipad at its own position and loses its collider.
        Player.Click(Find("Dong"));
        Assert.True(Find<SpriteRenderer>("Dong").enabled);
        Assert.Equal(new Vector3(-2, 2), Find("DongIpad(Clone)").transform.position);
        Assert.Null(Find<BoxCollider2D>("Dong"));

        // Within 0.1 s the probe shows both traps and sets FaultBoy rising at full alpha.
        Player.Click(Find("Tance"));
        Engine.Run(0.1f);
        Assert.True(Find<SpriteRenderer>("Trap1").enabled && Find<SpriteRenderer>("Trap2").enabled);
        Assert.Equal(1, Find<SpriteRenderer>("FaultBoy").color.a);
        Assert.True(Find("FaultBoy").transform.position.y > 4);

        Assert.True(Find<BoxCollider2D>("Baseball").enabled);
        // The baseball's collider turns off in the first frame after the 门 sprite becomes 门开.
        Find<SpriteRenderer>("门").sprite = Scenes.Blank("门开");
        Engine.Frame();
        Assert.False(Find<BoxCollider2D>("Baseball").enabled);
    }

    [Fact]
    public void BooksFallWhenClickedAndTheLastFoundBookLeavesAnIpad()
    {
        Level(1, () =>
        {
            var shelf = Scenes.Make("Shelf").AddComponent<BookManager>();
            shelf.iPad = Scenes.ItemPrefab("ShelfIpad", "Ipad");
            Transform books = Scenes.Make("Books", 0, 0, shelf.transform).transform;
            Transform fallen = Scenes.Make("Fallen", 0, 0, shelf.transform).transform;
            for (int i = 0; i < 2; i++)
            {
                Scenes.Show(Scenes.Make("Book" + i, -4 + 2 * i, 2, books), "Book").tag = "LastFind";
                Scenes.Show(Scenes.Make("Fallen" + i, -4 + 2 * i, -1, fallen), "FallenBook", false);
            }
            for (int i = 0; i < 2; i++)
            {
                var book = Scenes.Show(Scenes.Make("LooseBook" + i, 2 + 2 * i, 2), "Book").AddComponent<Book>();
                book.fallBook = Scenes.Show(GameObject.Prefab("FallBook"), "FallBook", false);
                book.pos = Scenes.Make("FallPoint" + i, 2 + 2 * i, 0).transform;
                book.hasMom = i == 1;
            }
        });
        Assert.False(Find<SpriteRenderer>("Shelf/Fallen/Fallen0").enabled);
        // Clicking a shelf book shows its matching fallen book and removes the book itself. The
        // Ipad appears at the last clicked book's place only after both are clicked.
        Player.Click(Find("Shelf/Books/Book1"));
        Assert.True(Find<SpriteRenderer>("Shelf/Fallen/Fallen1").enabled);
        Assert.False(Find<SpriteRenderer>("Shelf/Fallen/Fallen0").enabled);
        Assert.Null(Find("Book1"));
        Assert.Null(Find("ShelfIpad(Clone)"));
        Player.Click(Find("Shelf/Books/Book0"));
        Assert.True(Find<SpriteRenderer>("Shelf/Fallen/Fallen0").enabled);
        Assert.Equal(new Vector3(-4, 2), Find("ShelfIpad(Clone)").transform.position);

        // The loose book without hasMom goes away and its FallBook clone lands at the fall point.
        // The one with hasMom also fails the level within 0.1 s.
        Player.Click(Find("LooseBook0"));
        Assert.Null(Find("LooseBook0"));
        Assert.Equal(new Vector3(2, 0), Find("FallBook(Clone)").transform.position);
        Player.Click(Find("LooseBook1"));
        Engine.Run(0.1f);
        Assert.Null(Find("LooseBook1"));
        Assert.True(Find<Image>("Canvas/FaultImage").color.a > 0);
    }
}
