/*
 * Checks localized text and the sound manager. The win text must match the entry for
 * LocalizationManager.language, and an unknown key sets its Text to null. Each sound call switches
 * the clip, and the manager lasts through a scene load.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TextAndSoundTests : World
{
    [Fact]
    public void ATextShowsItsKeysValueInTheMachinesLanguageAndNothingForAnUnknownKey()
    {
        Level(1, () =>
        {
            GameObject unknown = Scenes.Make("Unknown");
            unknown.AddComponent<Text>().text = "before";
            unknown.AddComponent<LocalizationText>().key = "NoSuchKey";
        });
        var wins = new Dictionary<string, string> { ["English"] = "You found the iPad!", ["Chinese"] = "你找到了iPad！", ["Japanese"] = "iPadを見つけた！" };
        Assert.Equal(wins[LocalizationManager.language], Find<Text>("Canvas/WinImage/WinImageText").text);
        Assert.Null(Find<Text>("Unknown").text);
    }

    [Fact]
    public void TheSoundManagerPlaysItsClipsAndOutlivesASceneLoad()
    {
        Scenes.Register();
        Load(0);
        var sound = Find<SoundManager>("Sound");
        var source = Find<AudioSource>("Sound");
        sound.ClickSound();
        Assert.Equal("Click", source.clip.name);
        Assert.True(source.isPlaying);
        sound.GetItemSound();
        Assert.Equal("GetItem", source.clip.name);
        // Assert.Same shows that the object found after loading level 1 is the same instance, not
        // a new one.
        Load(1);
        Assert.True(sound);
        Assert.Same(sound, Find<SoundManager>("Sound"));
    }
}
