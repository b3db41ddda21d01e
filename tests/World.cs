using System;
using admob;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test begins in an empty stand-in world.</summary>
public abstract class World
{
    protected World()
    {
        Engine.Reset();
        Admob.Reset();
        AdmobInterface.instance = null;
        MouseClick.CanClick();
    }

    /// <summary>
    /// Registers the menu, 21 levels, each made of Scenes.Level and build, and the level select;
    /// then plays the menu and the level of this build index.
    /// </summary>
    protected static void Level(int index, Action build)
    {
        Engine.AddScene("Menu", Scenes.Menu);
        for (int i = 1; i <= 21; i++) Engine.AddScene("Level" + i, () => { Scenes.Level(); build(); });
        Engine.AddScene("SelectLevel", Scenes.Select);
        Load(0);
        Load(index);
    }

    protected static void Load(int index)
    {
        SceneManager.LoadScene(index);
        Engine.Run(0.05f);
    }

    /// <summary>The level's ReStart button, as a player presses it.</summary>
    protected static void ReStart()
    {
        Find<ScenesManager>("Canvas/ScenesManager").ReStart();
        Engine.Run(0.05f);
    }

    protected static GameObject Find(string path) => GameObject.Find(path);

    protected static T Find<T>(string path) => GameObject.Find(path).GetComponent<T>();

    protected static string SpriteOf(string path) => Find<SpriteRenderer>(path).sprite.name;
}
