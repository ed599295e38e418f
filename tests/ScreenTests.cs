/*
 * Opens each iGUI screen of the example and drives it with input lines such as "switch1 DragEnd
 * off", naming an element, an event and an optional value. Opening builds the screen and runs one
 * frame, the frame in which the root sends each element's _Init handler. The tests then check
 * which elements show, by enabled, and which ignore the user, by passive. They also check what the
 * handlers change: volume, quality, saved preferences, the time scale, and the level or quit asked
 * of the player.
 */
using System;
using System.IO;
using iGUI;
using UnityEngine;
using Xunit;

// The iGUI screens, laid out by the root as the example builds them, and driven by its input lines.
public class ScreenTests
{
    public ScreenTests()
    {
        Engine.Reset();
    }

    /// <summary>
    /// The root of the screen opened last; Act sends its lines here, so Open must come first.
    /// </summary>
    iGUIRoot root;

    T Open<T>(string screen) where T : Component
    {
        root = Program.BuildScreen(screen);
        Engine.Frame();
        // The code-behind sits on the root's own object, where the root finds the fields and
        // handlers it fills.
        return (T)root.gameObject.GetComponent(typeof(T));
    }

    void Act(string line)
    {
        Program.Act(root, line);
    }

    [Fact]
    public void TheMenuPlaysSetsItsOptionsAndQuits()
    {
        // These settings are made before opening, so the menu must show them. Saved Volume 1 shows
        // as the switch on, volume 0.8 as the slider value, and quality 3 as drop-down index 2.
        PlayerPrefs.SetInt("Volume", 1);
        QualitySettings.SetQualityLevel(3, true);
        AudioListener.volume = 0.8f;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        iGUICode_menu menu = Open<iGUICode_menu>("menu");
        Assert.Contains("1mrnu", log.ToString());
        Assert.True(menu.switch1.value);
        Assert.Equal(0.8f, menu.floatHorizontalSlider2.value);
        Assert.Equal(2, menu.dropDownList1.selectedIndex);
        Act("button1 ClickUp");
        Assert.True(menu.container2.enabled && !menu.container1.enabled);
        Act("button5 Click");
        Assert.True(menu.container1.enabled && !menu.container2.enabled);
        Act("button2 ClickUp");
        Assert.True(menu.window1.enabled && !menu.button1.enabled && !menu.button6.enabled);
        // Switching off must mute the sound and make the volume slider passive; switching back on
        // must restore 0.8 and save Volume as 1.
        Act("switch1 DragEnd off");
        Assert.Equal(0, AudioListener.volume);
        Assert.True(menu.floatHorizontalSlider2.passive);
        Act("switch1 DragEnd on");
        Assert.Equal(0.8f, AudioListener.volume);
        Assert.Equal(1, PlayerPrefs.GetInt("Volume"));
        Act("floatHorizontalSlider2 ValueChange 0.5");
        Assert.Equal(0.5f, AudioListener.volume);
        Act("floatHorizontalSlider1 ValueChange 3");
        Assert.Equal(3, PlayerPrefs.GetFloat("Player_sensative"));
        // Index 1 must give quality level 2, one above the index, just as index 2 showed level 3
        // at opening.
        Act("dropDownList1 ValueChange 1");
        Assert.Equal(2, QualitySettings.GetQualityLevel());
        Act("button4 ClickUp");
        Assert.True(menu.button1.enabled && menu.button6.enabled && !menu.window1.enabled);
        Act("button7 Click");
        // button7 asks for its level by name, and button3 asks the player to quit.
        Assert.Equal("level_3", Application.levelAsked);
        Act("button3 ClickUp");
        Assert.True(Application.quitAsked);
    }

    [Fact]
    public void HiddenOrPassiveElementsIgnoreTheUser()
    {
        iGUICode_menu menu = Open<iGUICode_menu>("menu");
        // Opening the window hides button1, so its ClickUp is dropped and container2 stays hidden.
        // Later the switch makes the slider passive, so the ValueChange is dropped and the volume
        // stays at 0.
        Act("button2 ClickUp");
        Act("button1 ClickUp");
        Assert.False(menu.container2.enabled);
        Act("switch1 DragEnd off");
        Act("floatHorizontalSlider2 ValueChange 0.5");
        Assert.Equal(0, AudioListener.volume);
    }

    [Fact]
    public void ThePauseMenuPausesOpensItsSettingsAndLeaves()
    {
        Application.loadedLevel = 4;
        iGUICode_MobileDemoScene pause = Open<iGUICode_MobileDemoScene>("MobileDemoScene");
        // Opening the pause screen must save the loaded level, 4, under Player_Scene.
        Assert.Equal(4, PlayerPrefs.GetInt("Player_Scene"));
        Act("button1 Click");
        Assert.Equal(0, Time.timeScale);
        Assert.True(pause.window1.enabled && !pause.button1.enabled);
        Act("button4 Click");
        Assert.True(pause.panel1.enabled && !pause.window1.enabled);
        Act("button7 Click");
        Assert.True(pause.window1.enabled && !pause.panel1.enabled);
        Act("button2 Click");
        // Reloading asks for the current level by its number as text and sets the time scale back
        // to 1.
        Assert.Equal("4", Application.levelAsked);
        Assert.Equal(1, Time.timeScale);
        Act("button6 Click");
        Assert.True(pause.button1.enabled && !pause.window1.enabled);
        Act("button5 Click");
        Assert.True(Application.quitAsked);
    }

    [Fact]
    public void TheLevelPauseMenuPausesResumesAndLeavesForTheMenu()
    {
        iGUICode_level_1 level = Open<iGUICode_level_1>("level_1");
        GameObject player = level.player;
        GameObject ui = level.ui;
        // A destroyed Unity object tests false, so this checks that both objects the level screen
        // holds exist on opening.
        Assert.True(player && ui);
        Act("button1 Click");
        Assert.Equal(0, Time.timeScale);
        Assert.True(level.container1.enabled && !level.button1.enabled);
        Act("button5 Click");
        Assert.Equal(1, Time.timeScale);
        Assert.True(level.button1.enabled && !level.container1.enabled);
        Act("button2 Click");
        Assert.Equal(Application.loadedLevel.ToString(), Application.levelAsked);
        Act("button4 Click");
        Assert.True(Application.quitAsked);
        Act("button1 Click");
        Act("button6 Click");
        // Pausing again and leaving must destroy both objects and ask for the menu level by name.
        Assert.False(player || ui);
        Assert.Equal("menu", Application.levelAsked);
    }
}
