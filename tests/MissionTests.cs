using Xunit;
using ZallaDexLogin;

public class MissionTests : PageTest {
    /// <summary>
    /// Queues a mission with the given id, name, progress, target and coin and experience rewards,
    /// ready for the next mission query.
    /// </summary>
    static void Hold(int i_Id, string i_Name, int i_Done, int i_Count, int i_Coin, int i_Xp) {
        GameServer.Missions.Enqueue(new Mission { missionID = i_Id, mName = i_Name, complete = i_Done, count = i_Count, coin = i_Coin, xp = i_Xp });
    }

    P5UI_310_Mission Page { get { return scene.Mission; } }

    /// <summary>
    /// Runs the query before opening the page, the order every test that calls this uses.
    /// </summary>
    void Open() {
        GameServer.missionQuery(0, GameServer.EmptyCallback);
        OpenPanelButton.Open(Page.gameObject);
    }

    [Fact]
    public void CollectCreditsTheRewardAndShowsTheNextMission() {
        MjSave.instance.coin = 100;
        Hold(7, "winGame-3", 4, 3, 500, 80);
        Hold(8, "playGame-1", 0, 5, 300, 20);
        Open();
        // Progress 4 against a target of 3 is expected to show as (3/3).
        Assert.Equal("贏得牌局\n(3/3)", Page.m_MissionInfo.text);
        Assert.Equal(("500", "80"), (Page.CoinValue.text, Page.ExpValue.text));
        Assert.True(Page.m_ReceiveButton.activeSelf);

        Page.Collect();
        Assert.Equal(600, MjSave.instance.coin);
        Assert.Equal("獲得[0000D4]500[-] 金幣", NoticeText());
        Assert.Equal("完成牌局\n(0/5)", Page.m_MissionInfo.text);
        Assert.False(Page.m_ReceiveButton.activeSelf);
        Assert.Null(scene.Find("Loading"));

        // With no mission left the page shows none.
        GameServer.LastMission.complete = 5;
        Page.Collect();
        // The 600 coins from the first claim plus this mission's 300 make 900.
        Assert.Equal(900, MjSave.instance.coin);
        Assert.Equal(string.Empty, Page.m_MissionInfo.text);
        Assert.False(Page.CoinValue.gameObject.activeSelf);
        Assert.False(Page.m_ReceiveButton.activeSelf);
    }

    [Fact]
    public void UnfinishedMissionCannotBeCollected() {
        Hold(7, "winGame-3", 2, 3, 500, 80);
        Open();
        Assert.Equal("贏得牌局\n(2/3)", Page.m_MissionInfo.text);
        Assert.False(Page.m_ReceiveButton.activeSelf);
        Page.Collect();
        Assert.Equal(0, MjSave.instance.coin);
        // Nothing was claimed, so mission 7 is still the current one.
        Assert.Equal(7, GameServer.LastMission.missionID);
    }

    [Fact]
    public void RefusedClaimHidesLoadingAndCreditsNothing() {
        OpenPanelButton.Open(Page.gameObject);
        // Assigned directly rather than queued; even when the claim is refused, the page must
        // clear its loading overlay.
        GameServer.LastMission = new Mission { missionID = 9, mName = "winGame", complete = 1, count = 1, coin = 500 };
        Page.Collect();
        Assert.Null(scene.Find("Loading"));
        Assert.Equal(0, MjSave.instance.coin);
    }

    [Fact]
    public void TabButtonIsBackWhereItStartedOnceThePageCloses() {
        Hold(7, "winGame-3", 3, 3, 500, 80);
        Hold(8, "playGame-1", 0, 5, 300, 20);
        int depth = Page.myButton.depth;
        Open();
        // While the page is open, its tab button is one depth higher and scaled to 1.25; closing
        // must restore both.
        Assert.Equal((depth + 1, 1.25f), (Page.myButton.depth, Page.myButton.transform.localScale.x));
        Page.Collect();
        OpenPanelButton.Open(null);
        Assert.Equal((depth, 1f), (Page.myButton.depth, Page.myButton.transform.localScale.x));
    }
}
