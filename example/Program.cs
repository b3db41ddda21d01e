// The start: plays the host's part that Unity plays for the game. It registers three scenes made
// from the real scripts, with blank placeholder sprites, and plays them through as a player would,
// printing after each step what the scripts did.
using System;
using System.Linq;
using admob;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>The scenes of the build, made as Unity's scene files would make them.</summary>
public static class Scenes
{
    /// <summary>
    /// Only the name is set; Report and SpriteOf tell sprites apart by that name alone, so two
    /// sprites with one name read the same.
    /// </summary>
    public static Sprite Blank(string name) => new Sprite { name = name };

    /// <summary>A scene object at (x, y), under parent when one is given.</summary>
    public static GameObject Make(string name, float x = 0, float y = 0, Transform parent = null)
    {
        var g = new GameObject(name);
        // The parent is linked first, but x and y stay world coordinates, not offsets from the
        // parent, because Transform keeps world positions only; z stays 0.
        g.transform.parent = parent;
        g.transform.position = new Vector3(x, y);
        return g;
    }

    /// <summary>Gives g a sprite of that name and, where it can be clicked, a 1 x 1 collider.</summary>
    public static GameObject Show(GameObject g, string sprite, bool clickable = true)
    {
        g.AddComponent<SpriteRenderer>().sprite = Blank(sprite);
        // The default collider is 1 x 1 and centred on the object, so Player.Click on the object's
        // own position lands inside it; an unclickable object gets no collider, and the raycast
        // passes it by.
        if (clickable) g.AddComponent<BoxCollider2D>();
        return g;
    }

    /// <summary>A tagged prefab with a sprite of its name and a collider.</summary>
    public static GameObject ItemPrefab(string name, string tag = "Item")
    {
        // A prefab lies outside the scene, so Find and the frame loop ignore it until Instantiate
        // copies it in; the copy's name gains "(Clone)", which is why Main looks for Key(Clone)
        // and Ipad(Clone).
        GameObject item = Show(GameObject.Prefab(name), name);
        item.tag = tag;
        return item;
    }

    static void MainCamera()
    {
        GameObject camera = Make("Main Camera");
        // Camera.main finds this camera by its tag; at (0, 0, -10) the world point (x, y) maps to
        // screen pixel (640 + 100x, 360 + 100y), so the Box at (-3, 0) maps to (340, 360).
        camera.transform.position = new Vector3(0, 0, -10);
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
    }

    static GameObject Button(string name, float x, float y, Transform parent)
    {
        GameObject button = Make(name, x, y, parent);
        button.AddComponent<Image>();
        return button;
    }

    static void Label(GameObject parent, string key)
    {
        // The label is a child at its parent's position, named parent.name + "Text"; the path
        // "Canvas/WinImage/WinImageText" in Main relies on that name.
        GameObject label = Make(parent.name + "Text", parent.transform.position.x, parent.transform.position.y, parent.transform);
        label.AddComponent<Text>();
        label.AddComponent<LocalizationText>().key = key;
    }

    static void Screen(string name, string key, Transform canvas)
    {
        GameObject screen = Button(name, 0, 0, canvas);
        screen.GetComponent<Image>().color = new Color(1, 1, 1, 0);
        screen.AddComponent<ShowWinPicture>();
        Label(screen, key);
    }

    public static void Menu()
    {
        MainCamera();
        var ads = Make("AdmobInterface").AddComponent<AdmobInterface>();
        ads.bannerID = "example-banner";
        ads.fullID = "example-interstitial";
        ads.videoID = "example-video";
        GameObject sound = Make("Sound");
        sound.AddComponent<AudioSource>();
        // AddComponent gives each public List field an empty list, and AddRange fills that list
        // with the clips named Click and GetItem.
        sound.AddComponent<SoundManager>().Sounds.AddRange(new[] { new AudioClip { name = "Click" }, new AudioClip { name = "GetItem" } });
        Make("ScenesManager", 0, 0, Make("Canvas").transform).AddComponent<ScenesManager>().Smooth = 5;
    }

    /// <summary>What every level has: BackGround, the item bar, the buttons and the win and fault screens.</summary>
    public static void Level()
    {
        MainCamera();
        Make("BackGround").AddComponent<ClearManager>();
        Transform canvas = Make("Canvas").transform;
        var bar = canvas.gameObject.AddComponent<ItemPanelManager>();
        bar.im = Blank("Empty");
        for (int i = 0; i < 4; i++)
        {
            // The slots sit at x = -3, -1, 1 and 3 along y = -4, each with a collider so a raycast
            // can find it; Report prints their sprite names in this order, Slot0 first.
            GameObject slot = Button("Slot" + i, -3 + 2 * i, -4, canvas);
            slot.GetComponent<Image>().sprite = bar.im;
            slot.GetComponent<Image>().color = new Color(1, 1, 1, 0);
            slot.AddComponent<BoxCollider2D>();
            bar.images.Add(slot);
        }
        bar.image = ItemPrefab("Dragged", "ItemImage");
        // A trigger collider makes the physics pass send OnTriggerEnter2D, Stay and Exit to the
        // dragged copy and to any collider it overlaps, such as the Lock's, with no Rigidbody2D
        // needed.
        bar.image.GetComponent<BoxCollider2D>().isTrigger = true;
        var manager = Make("ScenesManager", 0, 0, canvas).AddComponent<ScenesManager>();
        manager.Smooth = 5;
        manager.msgText = Make("LevelText", 0, 4.5f, canvas);
        manager.msgText.AddComponent<Text>();
        manager.leftButton = Button("Left", -6, 0, canvas);
        manager.rightButton = Button("Right", 6, 0, canvas);
        Screen("WinImage", "Win", canvas);
        Screen("FaultImage", "Fault", canvas);
        Label(Button("ReStart", -2, -2, canvas), "ReStart");
        Label(Button("NextLevel", 2, -2, canvas), "NextLevel");
    }

    /// <summary>A closed box at (x, y) that opens to leave inside 1.5 below it.</summary>
    public static GameObject Box(string name, float x, float y, GameObject inside)
    {
        GameObject box = Show(Make(name, x, y), name);
        var open = box.AddComponent<OpenBox>();
        open.OpenState = Blank(name + "Open");
        open.InsideItem = inside;
        // point is a child of the box and moves with it; for the Box at (-3, 0) it sits at (-3,
        // -1.5).
        open.point = Make(name + "Point", x, y - 1.5f, box.transform).transform;
        return box;
    }

    public static void Level1()
    {
        Level();
        GameObject key = ItemPrefab("Key");
        key.AddComponent<ItemPause>();
        Box("Box", -3, 0, key);
        GameObject safe = Box("Safe", 3, 0, ItemPrefab("Ipad", "Ipad"));
        // The Lock is made after the Safe at the same spot, and the raycast picks the last-made
        // enabled collider that holds the point, so clicks at (3, 0) reach the Lock while its
        // collider is enabled.
        GameObject lockOfSafe = Show(Make("Lock", 3, 0, safe.transform), "Lock");
        lockOfSafe.AddComponent<Lock>();
        lockOfSafe.AddComponent<UseItem>();
    }

    static GameObject LevelButton(string name, Color color)
    {
        GameObject button = GameObject.Prefab(name);
        button.AddComponent<Image>().color = color;
        button.AddComponent<BoxCollider2D>();
        Make("Number", 0, 0, button.transform).AddComponent<Text>();
        return button;
    }

    /// <summary>The level select, the last scene of the build.</summary>
    public static void Select()
    {
        MainCamera();
        Show(Make("SelectImage", 0, 2), "NoPreview", false);
        var select = Make("SelectLevel", -4, -2).AddComponent<SelectLevel>();
        select.levelImage = LevelButton("LevelImage", new Color(1, 1, 1, 0));
        select.levelImage.tag = "LevelImage";
        select.levelImage1 = LevelButton("LockedImage", new Color(0.5f, 0.5f, 0.5f, 1));
        select.levelImage1.tag = "LevelImage";
        // The loop skips the first and the last build index; with the three scenes that Register
        // adds, it runs only for i = 1 and adds Preview1.
        for (int i = 1; i < SceneManager.sceneCountInBuildSettings - 1; i++) select.selectLevelImage.Add(Blank("Preview" + i));
    }

    public static void Register()
    {
        // The order of these calls sets the build indices: Menu 0, Level1 1 and SelectLevel 2, so
        // Register must run before any LoadScene.
        Engine.AddScene("Menu", Menu);
        Engine.AddScene("Level1", Level1);
        Engine.AddScene("SelectLevel", Select);
    }
}

/// <summary>What a player does with the mouse.</summary>
public static class Player
{
    public static void Aim(Vector3 world) => Input.Move(Camera.main.WorldToScreenPoint(world));

    public static void Click(Vector3 world)
    {
        Aim(world);
        Input.Press();
        Engine.Frame();
        Input.Release();
        Engine.Frame();
    }

    public static void Click(GameObject g) => Click(g.transform.position);

    /// <summary>Drags from one point and drops on another; the dragged item hangs 0.5 up and right of the pointer.</summary>
    public static void Drag(Vector3 from, Vector3 to)
    {
        Aim(from);
        Input.Press();
        Engine.Frame();
        // After one frame at the start point, the pointer moves to the target less the item's 0.5
        // offset, so the item itself covers the target; the frames in Run pass while the button is
        // still held, so Update and the physics pass see it there.
        Aim(to - new Vector3(0.5f, 0.5f));
        Engine.Run(0.05f);
        Input.Release();
        Engine.Run(0.05f);
    }
}

public static class Program
{
    static void Report(string step, string what)
    {
        Admob ad = Admob.Instance();
        // Outside a level no Canvas holds an ItemPanelManager, so the null-conditional chain falls
        // back to an empty array and the slots print as [].
        string slots = string.Join(", ", GameObject.Find("Canvas")?.GetComponent<ItemPanelManager>()?.images.Select(s => s.GetComponent<Image>().sprite.name) ?? new string[0]);
        Console.WriteLine($"{step}: scene {SceneManager.GetActiveScene().name}, label \"{GameObject.Find("Canvas/LevelText")?.GetComponent<Text>().text}\", " +
            $"slots [{slots}], banners [{string.Join(", ", ad.banners)}], interstitials {ad.interstitialsShown}, unlockIndex {PlayerPrefs.GetInt("unlockIndex")}");
        Console.WriteLine("  " + what);
    }

    /// <summary>
    /// Find sees only live, active objects, so a destroyed or inactive one reads "gone".
    /// </summary>
    static string SpriteOf(string name) => GameObject.Find(name)?.GetComponent<SpriteRenderer>().sprite.name ?? "gone";

    static void Main()
    {
        Scenes.Register();
        // Engine.Frame builds a pending scene at the end of a frame, and its scripts get Start and
        // Update only in later frames, so each scene change is followed by a short Run.
        SceneManager.LoadScene(0);
        Engine.Run(0.1f);
        Report("menu", "the banner shows");

        GameObject.Find("Canvas/ScenesManager").GetComponent<ScenesManager>().StartGame();
        Engine.Run(0.1f);
        GameObject level1 = GameObject.Find("SelectLevel").transform.GetChild(0).gameObject;
        Report("start button", $"level buttons: {GameObject.Find("SelectLevel").transform.Cast<Transform>().Count()}, level 1 reads \"{level1.transform.GetChild(0).GetComponent<Text>().text}\"");

        Player.Click(level1);
        Report("level 1 clicked", $"preview {SpriteOf("SelectImage")}, button alpha {level1.GetComponent<Image>().color.a}");
        Player.Click(level1);
        Engine.Run(0.1f);
        Report("level 1 clicked again", "the level is loaded");

        Player.Click(GameObject.Find("Box"));
        Engine.Run(0.6f);
        Report("box clicked", $"Box shows {SpriteOf("Box")}, Key(Clone) at {GameObject.Find("Key(Clone)").transform.position}");

        Player.Click(GameObject.Find("Key(Clone)"));
        // The Find result converts to bool, which is false when no live, active object has that
        // name.
        Report("key clicked", $"Key(Clone) is {(GameObject.Find("Key(Clone)") ? "still there" : "taken")}");

        Player.Drag(GameObject.Find("Canvas/Slot0").transform.position, GameObject.Find("Safe/Lock").transform.position);
        Report("key dragged onto the lock", $"Lock is {SpriteOf("Safe/Lock")}, Safe can be clicked: {GameObject.Find("Safe").GetComponent<BoxCollider2D>().enabled}");

        Player.Click(GameObject.Find("Safe"));
        Report("safe clicked", $"Safe shows {SpriteOf("Safe")}, Ipad(Clone) at {GameObject.Find("Ipad(Clone)").transform.position}");

        Player.Click(GameObject.Find("Ipad(Clone)"));
        Report("iPad clicked", $"the level can be won: {GameObject.Find("BackGround").GetComponent<ClearManager>().canWin}");
        Player.Click(GameObject.Find("Ipad(Clone)"));
        Engine.Run(1.1f);
        Text win = GameObject.Find("Canvas/WinImage/WinImageText").GetComponent<Text>();
        // Comparing with null also treats a destroyed object as null, and Find returns null for an
        // inactive one, so this shows whether NextLevel is present and active.
        Report("iPad clicked again", $"win text \"{win.text}\", alpha {win.color.a:0.00}, NextLevel shown: {GameObject.Find("Canvas/NextLevel") != null}, iPad {SpriteOf("Ipad(Clone)")}");

        GameObject.Find("Canvas/ScenesManager").GetComponent<ScenesManager>().NextLevel();
        Engine.Run(0.1f);
        Report("next level", "unlockIndex records level 2");
    }
}
