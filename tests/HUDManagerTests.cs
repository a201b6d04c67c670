/*
 * Checks the menu scene: that it reads the save file the game scene wrote, along with the
 * PlayerPrefs selection. It also checks that Click writes the save and reloads the scene, and that
 * the two panels show one at a time.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class HUDManagerTests : GameTest
{
    [Fact]
    public void MenuReadsTheSaveThatManagerWroteAndMarksTheSelection()
    {
        // Each Seed reloads the file before writing, so the three keys add up.
        Seed("face0", 1);
        Seed("balls", 3);
        Seed("smile", 2);
        Open(1);
        Game.timeplayed = 6;
        Game.Back();
        Engine.LoadPending();
        // Set after the menu is built but before its first frame runs. The expected arrays then
        // mark index 2 and index 1.
        PlayerPrefs.SetInt("ball", 2);
        PlayerPrefs.SetInt("smile", 1);
        Frames(1);
        Assert.Equal((6, 1, 3, 2), (Menu.timeplayed, Menu.istrue, Menu.balls, Menu.smile));
        Assert.Equal(new[] { false, false, true, false }, Menu.faces);
        Assert.Equal(new[] { false, true, false, false }, Menu.smiles);

        Seed("balls", 9);
        // LoadData reads the file again, so a change on disk shows without reopening the scene.
        Menu.LoadData();
        Assert.Equal(9, Menu.balls);
    }

    [Fact]
    public void ClickSavesAndLoadsTheMenu()
    {
        Open(0);
        HUDManager before = Menu;
        Assert.Empty(Directory.GetFiles(Application.persistentDataPath));
        before.Click();
        Assert.Single(Directory.GetFiles(Application.persistentDataPath));
        Engine.LoadPending();
        // LoadPending rebuilt the scene, so a new HUDManager is found.
        Assert.NotSame(before, Menu);
    }

    [Fact]
    public void ClickFaceAndClickLevelShowOnePanelAtATime()
    {
        Open(0);
        Menu.ClickFace();
        Assert.Equal((true, false), (Menu.face.activeSelf, Menu.level.activeSelf));
        Menu.ClickLevel();
        Assert.Equal((false, true), (Menu.face.activeSelf, Menu.level.activeSelf));
        Menu.ClickFace();
        Assert.Equal((true, false), (Menu.face.activeSelf, Menu.level.activeSelf));
    }
}
