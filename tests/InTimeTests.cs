/*
 * Tests the timed-stage menu. Open sets coin, win and credit before opening the page, so the menu
 * is built from those values. Entries are clicked by key, and the tests read what the start of a
 * game left in MjGameControl and MainHall, the stub server's recorded stats and the saved coin.
 * TableShown checks only the table's own activeSelf.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using ZallaDexLogin;

public class InTimeTests : PageTest {
    void Open(int i_Coin, int i_Win, int i_Credit = 0) {
        MjSave.instance.coin = i_Coin;
        MjSave.instance.win = i_Win;
        MjSave.instance.credit = i_Credit;
        OpenPanelButton.Open(scene.InTime.gameObject);
    }

    InTimeItem Item(string i_Key) { return scene.Find(i_Key).GetComponent<InTimeItem>(); }

    bool TableShown { get { return MjGameControl.instance.gameObject.activeSelf; } }

    [Fact]
    public void TableClickStartsTheGameAndPaysItsFee() {
        Open(30000, 3);
        // The stakes read "point/base", and a click on this table costs its base of 150: 30000 −
        // 150 = 29850.
        Assert.Equal("50/150", Item("FourMatch_50_150").m_Value.text);
        Assert.True(scene.Click("FourMatch_50_150"));
        Assert.Equal(GameMode.FourMatch_50_150, MjGameControl.GameMode);
        Assert.True(TableShown);
        Assert.True(MjGameControl.instance.leaveRoomButton.activeSelf);
        Assert.False(scene.InTime.gameObject.activeSelf);
        Assert.False(MjHUD.instance.gameObject.activeSelf);
        Assert.Equal(29850, MjSave.instance.coin);
    }

    /// <summary>
    /// The stakes point is the PointValue of the difficulty and the base is three times that:
    /// difficulty 4 gives 50/150 and difficulty 3 gives 30/90.
    /// </summary>
    [Theory]
    [InlineData(30000, 3, 4, "50/150", "2500金幣", 10)] // the wins stop the difficulty, the coins the display
    [InlineData(2000, 100, 3, "30/90", "1500金幣", 3)]  // the coins stop both
    public void DifficultyAndStakesFollowCoinsAndWins(int i_Coin, int i_Win, int i_Diff, string i_Stakes, string i_Condition, int i_Shown) {
        Open(i_Coin, i_Win);
        Assert.Equal(i_Diff, Item("estage").stage);
        Assert.Equal(i_Stakes, Item("estage").m_Value.text);
        Assert.Equal(i_Condition, Item("estage").m_Condition.text);
        Assert.Equal(i_Shown, Item("fourMatch").stage);
    }

    [Fact]
    public void SpecialStageTakesTheLocalizedEntryAndStartsTheGame() {
        Open(30000, 3);
        // With these values the XP boost marker shows and the coin boost marker stays hidden,
        // which matches the xUp of "x2" and the empty cUp checked below.
        Assert.True(scene.InTime.xpUP.activeSelf);
        Assert.False(scene.InTime.coinUp.activeSelf);
        Assert.Equal("限時挑戰", Item("estage").m_Info.text);
        scene.Click("estage");
        Assert.Equal((0, 4, 15, "x2", ""), (MainHall.godMode, MainHall.extraStage, MainHall.eStageDiff, MainHall.xUp, MainHall.cUp));
        Assert.Equal(GameMode.SinglePlayer, MjGameControl.GameMode);
        Assert.True(TableShown);
        Assert.False(scene.InTime.gameObject.activeSelf);
        Assert.False(MjHUD.instance.gameObject.activeSelf);
    }

    [Fact]
    public void TableBelowItsFloorOpensTheShopPromptAndAtItsFloorPays() {
        // At 999 coins, one below the 1000 floor, only the 1000 label of the shop prompt is
        // active, no game starts and the coins stay untouched.
        Open(999, 0);
        scene.Click("FourMatch_50_150");
        Assert.Equal(new[] { "1000" }, scene.InTime.gogotoshop.transform.Cast<Transform>()
            .Where(t => t.gameObject.activeSelf).Select(t => t.GetComponent<UILabel>().text));
        Assert.False(TableShown);
        Assert.Equal(999, MjSave.instance.coin);

        // At 5000 coins the 100/300 table starts and pays 300, leaving 4700. One spend stat of 300
        // is recorded, and Find returns null because the loading overlay is not active.
        MjSave.instance.coin = 5000;
        scene.Click("FourMatch_100_300");
        Assert.True(TableShown);
        Assert.Null(scene.Find("Loading"));
        Assert.Equal(4700, MjSave.instance.coin);
        StatsQuery spend = Assert.Single(GameServer.Stats);
        Assert.Equal((StatsAction.spend, "coin", 300), (spend.action, spend.stat, spend.amount));
    }

    [Fact]
    public void SingleMatchPaysThreeTimesThePointValueOfItsStage() {
        Open(30000, 3);
        scene.Click("singleMatch");
        Assert.Equal(GameMode.SingleMatch, MjGameControl.GameMode);
        // PointValue(10) is 50 × 10 = 500, so the fee is 1500 and 28500 coins remain.
        Assert.Equal(30000 - MjConfig.PointValue(10) * 3, MjSave.instance.coin);
        Assert.Equal(MjConfig.PointValue(10) * 3, Assert.Single(GameServer.Stats).amount);
    }

    [Fact]
    public void GodModesWithTooFewCreditsOnlyGiveTheNotice() {
        // 59 credits are too few for the second god mode, and 29 too few for the third, which
        // starts with 30 in the next test.
        Open(30000, 3, 59);
        scene.InTime.StartGodMode2();
        Assert.Equal("點數不足", NoticeText());
        // Clearing the label keeps the second check from passing on the first notice's text.
        scene.Find("Notice").GetComponent<TextEffect>().m_Label.text = string.Empty;
        MjSave.instance.credit = 29;
        scene.InTime.StartGodMode3();
        Assert.Equal("點數不足", NoticeText());
        Assert.False(TableShown);
        Assert.Empty(GameServer.Stats);
        Assert.Equal(30000, MjSave.instance.coin);
    }

    [Fact]
    public void GodOfGamblersTableKeepsItsLeaveButtonHidden() {
        Open(30000, 3, 30);
        scene.InTime.StartGodMode3();
        // The third god mode sets godMode 3 and CustomMatch and switches the cheat control to a
        // multi-player table.
        Assert.Equal((3, GameMode.CustomMatch, true), (MainHall.godMode, MjGameControl.GameMode, MjGameControl.instance.cheatControl.multi));
        Assert.True(TableShown);
        Assert.False(MjGameControl.instance.leaveRoomButton.activeSelf);
        // A second try without the credits starts nothing and shows no leave button either.
        MjSave.instance.credit = 0;
        scene.InTime.StartGodMode3();
        Assert.False(MjGameControl.instance.leaveRoomButton.activeSelf);
    }
}
