/*
 * Drives the host through xUnit. Each test empties the saved settings, sends console output to a
 * string, builds a fresh Host and feeds it taps. It then checks which objects are on, what was
 * saved, the time scale and what was logged. GameObject.all, PlayerPrefs, Time.timeScale and the
 * console are static, so all tests share them. The constructor resets the settings and the output,
 * and each Host build empties the object list; the time scale is not reset here.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class JobTests
{
    StringWriter log = new StringWriter();

    public JobTests()
    {
        PlayerPrefs.DeleteAll();
        Console.SetOut(log);
    }

    /// <summary>
    /// Looks at the first object with that name in the latest build, active or not; a name that was
    /// not built throws.
    /// </summary>
    static bool On(string name) => GameObject.all.First(o => o.name == name).activeSelf;
    bool Logged(string text) => log.ToString().Contains(text);

    /// <summary>
    /// Each call builds a new Host and replaces every object, while saved settings carry over from
    /// earlier calls in the same test.
    /// </summary>
    Host Run(params string[] taps)
    {
        Host host = new Host();
        foreach (string tap in taps)
            host.Tap(tap);
        return host;
    }

    [Fact]
    public void SoundIsRestoredOnEnableAndATapFlipsAndSavesIt()
    {
        PlayerPrefs.SetString("Audio", "On");
        Host host = Run();
        Assert.True(host.sound.GetComponent<Toggle>().isOn && !host.sound.audio.mute);
        host.Tap("sound");
        Assert.Equal("off", PlayerPrefs.GetString("Audio"));
        Assert.True(host.sound.audio.mute);
        Assert.Equal("Sound Off", host.sound.GetComponent<Image>().sprite.name);
    }

    [Theory]
    [InlineData("4", "Ground 0")]
    [InlineData("5", "Ground 1")]
    [InlineData("14", "Ground 2")]
    [InlineData("15", "Ground 3")]
    public void LevelStartSetsMusicGroundTimeAndGrid(string level, string texture)
    {
        PlayerPrefs.SetString("Level", level);
        PlayerPrefs.SetString("Level2", "unlocked");
        // Zero here shows that starting the level sets the scale back to 1.
        Time.timeScale = 0;
        Host host = Run();
        Assert.Equal(texture, host.game.Ground.GetComponent<Renderer>().material.mainTexture.name);
        Assert.True(host.sound.audio.mute);
        Assert.Equal(1, Time.timeScale);
        Assert.True(On("2") && !On("Locked 2") && !On("3") && On("Locked 3"));
    }

    [Fact]
    public void TappingAnOpenLevelSavesItAndLoadsSceneOne()
    {
        PlayerPrefs.SetString("Level3", "unlocked");
        // Level 4 was never unlocked, so its button is off and the tap is refused; the level stays
        // at the "1" that Build saves.
        Run("level 4");
        Assert.Equal("1", PlayerPrefs.GetString("Level"));
        Run("level 3");
        Assert.Equal("3", PlayerPrefs.GetString("Level"));
        Assert.True(Logged("scene 1 loaded"));
    }

    [Fact]
    public void HoldingDrainsTheBarLettingGoAtAFifthLoadsAndLoaderNoResetsFlags()
    {
        Host host = Run("hold 0.5");
        Assert.True(host.startBar.img.fillAmount == 1 && On("Start Bar"));
        // Setting the fill by hand stands for a bar drained to a fifth before letting go.
        host.startBar.img.fillAmount = 0.2f;
        host.startBar.UP();
        Assert.True(On("Loading Screen") && !On("Start Bar"));
        Run("hold 1");
        Assert.True(On("Loading Screen"));
        // These saved values are changed so that the next build can be seen putting them back.
        PlayerPrefs.SetString("Loader", "no");
        PlayerPrefs.SetString("Hold", "no");
        PlayerPrefs.SetInt("SelectedVehicle", 3);
        Run();
        Assert.True(On("Start Bar") && PlayerPrefs.GetString("Loader") == "Yes" && PlayerPrefs.GetInt("SelectedVehicle") == 0);
    }

    [Fact]
    public void PauseStopsTheLevelAndResumeRestoresIt()
    {
        Host host = Run("pause", "help", "wait 5");
        Assert.True(Logged("ShowPauseAD"));
        Assert.True(!host.camera.enabled && On("Pause Panel") && !On("Controls") && On("Help 1"));
        Assert.Equal(0, Time.timeScale);
        host.Tap("resume");
        Assert.True(!host.camera.enabled && !On("Pause Panel") && On("Controls"));
        // Six frames after resuming, the camera is back on.
        host.Tap("wait 0.1");
        Assert.True(host.camera.enabled);
    }

    [Fact]
    public void RestartShowsAnAdThenTurnsTheCameraOnAndLoadsSceneTwo()
    {
        Host host = Run("pause", "restart");
        // Taken before the wait, because loading scene 2 rebuilds the objects and replaces
        // host.camera.
        RCC_Camera camera = host.camera;
        Assert.True(Logged("ShowAD"));
        host.Tap("wait 0.1");
        Assert.True(camera.enabled);
        Assert.True(Logged("scene 2 loaded"));
    }

    [Fact]
    public void NextLevelSavesTheNextAndLoadsSceneTwo()
    {
        PlayerPrefs.SetString("Level", "7");
        Run("next");
        Assert.Equal("8", PlayerPrefs.GetString("Level"));
        Assert.True(Logged("scene 2 loaded"));
    }

    [Fact]
    public void MainMenuShowsAnAdAndSkipsTheStartPrompt()
    {
        Run("menu");
        Assert.True(Logged("ShowAD"));
        Assert.True(Logged("scene 1 loaded"));
        Assert.True(On("Loading Screen") && !On("Start Bar"));
    }

    [Fact]
    public void SkipUnlocksTheNextLevelAndShowsAnInterstitial()
    {
        PlayerPrefs.SetString("Level", "7");
        Run("skip");
        Assert.True(On("8") && !On("Locked 8"));
        Assert.True(Logged("ShowInterstitial"));
    }

    [Fact]
    public void HelpShowsTheLevelTipForThreeSeconds()
    {
        PlayerPrefs.SetString("Level", "3");
        // At a time scale of 1, 2.9 s is 174 frames and 0.1 s is 6 more, so the tip goes off at
        // frame 180, which is 3.0 s. Tick's 0.0001 s allowance absorbs float rounding.
        Host host = Run("help", "wait 2.9");
        Assert.True(On("Help 3"));
        host.Tap("wait 0.1");
        Assert.False(On("Help 3"));
    }

    [Fact]
    public void BrakeIsHeldOneAndAHalfSecondsAfterTheSpeedPedalIsLetGo()
    {
        Host host = Run("wait 2");
        Assert.True(host.brake.pressing);
        // One second of pedal is 60 frames. At 1.4 s after release the brake is still off, and at
        // 1.5 s it is held again.
        host.Tap("speed 1");
        host.Tap("wait 1.4");
        Assert.False(host.brake.pressing);
        host.Tap("wait 0.1");
        Assert.True(host.brake.pressing);
    }

    [Fact]
    public void StoreHidesBoughtItemsAndRefreshesTheGrid()
    {
        PlayerPrefs.SetInt("remove_ads", 1);
        PlayerPrefs.SetString("Level19", "unlocked");
        Run();
        Assert.True(!On("Remove Ads") && !On("Unlock Levels"));
        // Wiping the settings means the new build starts with nothing bought; the handlers are
        // then called directly.
        PlayerPrefs.DeleteAll();
        Host host = Run();
        host.store.RemoveadsBtnDeactive();
        PlayerPrefs.SetString("Level5", "unlocked");
        host.store.UnloackLevelBtnDeactive();
        Assert.True(!On("Remove Ads") && !On("Unlock Levels") && On("5"));
    }
}
