/*
 * Drives the wallpaper carousel through the scene. Each test seeds the stub server's item counts,
 * opens the Desk page and clicks its arrows, items or Apply button. It then checks the listed
 * keys, their spacing, the selected index and what gets saved. Selected ties the selection to its
 * look by requiring exactly one item at full alpha before it returns the page's index.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using ZallaDexLogin;

public class DeskTests : PageTest {
    DeskItem[] Items { get { return scene.Desk.m_ItemList; } }

    static void Hold(string i_Key, int i_Count) { GameServer.ItemList[i_Key] = new ItemCount { AsInt = i_Count }; }

    void Open() { OpenPanelButton.Open(scene.Desk.gameObject); }

    // Only the selected item is shown at full alpha.
    int Selected() {
        Assert.Single(Items, i => i.GetComponent<UITexture>().alpha == 1f);
        return scene.Desk.m_NowSelectIndex;
    }

    [Fact]
    public void ListsTheDefaultAndTheHeldWallpapersWithTheDefaultSelected() {
        Hold("PICITD03", 1);
        // A held count of 0 does not list the wallpaper, so only the default and PICITD03 appear.
        Hold("PICITD02", 0);
        Open();
        Assert.Equal(new[] { "PICITD01", "PICITD03" }, Items.Select(i => i.GetKeyText()));
        // Neighbouring items sit 270 apart along x.
        Assert.Equal(270f, Items[1].transform.localPosition.x - Items[0].transform.localPosition.x);
        Assert.Equal("Wallpaper/PICITD03", Items[1].GetComponent<UITexture>().mainTexture.name);
        Assert.Equal(0, Selected());
    }

    [Fact]
    public void ArrowsAndClicksMoveTheSelectionWithinTheList() {
        Hold("PICITD02", 1);
        Hold("PICITD03", 1);
        Open();
        // Starting at index 0 of three items, Right stays at 0 and three Lefts stop at 2, so the
        // selection is clamped rather than wrapped; a click on the first object named Item then
        // selects 0.
        scene.Click("RightButton");
        Assert.Equal(0, Selected());
        for (int i = 0; i < 3; i++) scene.Click("LeftButton");
        Assert.Equal(2, Selected());
        scene.Click("RightButton");
        Assert.Equal(1, Selected());
        scene.Click("Item");
        Assert.Equal(0, Selected());
    }

    [Fact]
    public void ApplyMakesTheSelectedWallpaperThePlayersAndSavesIt() {
        Hold("PICITD03", 1);
        Open();
        scene.Click("LeftButton");
        scene.Click("ApplyButton");
        Assert.Equal("PICITD03", MjSave.instance.wallpaper);
        Assert.Contains("wallpaper=PICITD03", File.ReadAllLines("PlayerPrefs.txt"));
        Assert.Equal("Wallpaper/PICITD03", MjTextureController.instance.m_Background.mainTexture.name);
    }

    [Fact]
    public void EnablingAgainReusesTheItems() {
        Hold("PICITD03", 1);
        Open();
        DeskItem held = Items[1];
        Hold("PICITD05", 1);
        OpenPanelButton.Open(null);
        Open();
        Assert.Equal(new[] { "PICITD01", "PICITD03", "PICITD05" }, Items.Select(i => i.GetKeyText()));
        Assert.Same(held, Items[1]);
        // Three children for three keys shows that reopening added one item instead of building
        // the list again.
        Assert.Equal(3, scene.Desk.m_ScrollView.transform.Cast<Transform>().Count());
    }
}
