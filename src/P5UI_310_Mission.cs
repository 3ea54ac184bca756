/*
 * Mission tab panel. Enabling it enlarges and raises its tab button and shows
 * GameServer.LastMission progress and rewards; disabling it undoes the size and depth change.
 * Collect sends a mission query for a finished mission. On success it credits coins locally, shows
 * notices, requests mission 0, and then runs OnDisable followed by OnEnable to refresh the
 * display.
 */
using UnityEngine;
using System.Text;
using ZallaDexLogin;

public class P5UI_310_Mission : MonoBehaviour {
    public UIWidget myButton;
    public UILabel m_MissionInfo;
    public UILabel CoinValue; 
    public UILabel ExpValue;
	public GameObject m_DailyButton;
    public GameObject m_ReceiveButton;
	void OnDisable() {
        NguiUtil.TweenSize(myButton, 1, 8);
        // Depth goes down by one here and up by one in OnEnable, so the two must stay paired.
        myButton.depth--;
    }

	void OnEnable () {
        NguiUtil.TweenSize(myButton, 1.25f, 8);
        myButton.depth++;
		// A mission ID of 0 means there is no current mission, so the text, coin value and receive
		// button are cleared or hidden.
		if (GameServer.LastMission.missionID == 0) {
            m_MissionInfo.text = string.Empty;
            CoinValue.SetActive(false);
            m_ReceiveButton.SetActive(false);
        }
        else {
            CoinValue.SetActive(true);
            m_ReceiveButton.SetActive(true);
            Mission tMission = GameServer.LastMission;
            // Clamps progress so the display never exceeds the target; for example, 5 done of 3
            // shows as (3/3).
            if (tMission.complete > tMission.count) tMission.complete = tMission.count;
            StringBuilder tInfo = new StringBuilder();
            // Only the part before the first '-' is looked up as the localization key.
            string[] tmpMissionName = tMission.mName.Split('-');
            tInfo.Append(TextLocalization.Language.text(tmpMissionName[0])).Append("\n(").Append(tMission.complete).Append('/').Append(tMission.count).Append(')');
            m_MissionInfo.text = tInfo.ToString();
            CoinValue.text = tMission.coin.ToString("N0");
            ExpValue.text = tMission.xp.ToString("N0");
            // The receive button appears only once progress reaches the count.
            m_ReceiveButton.SetActive(tMission.complete >= tMission.count);
        }
	}
	public void Collect() {
        // Repeats the display conditions, so Collect does nothing without a finished mission.
        if (GameServer.LastMission.missionID == 0) return;
        else if (GameServer.LastMission.complete < GameServer.LastMission.count) return;
        Loading.Show();
        GameServer.missionQuery(GameServer.LastMission.missionID, OnMissionReport);
	}

	void OnMissionReport(string error, string message) {
        // On error only the loading indicator is removed, and no reward is granted.
        if (error != null) {
            Loading.Hide();
            return;
        }

        // Only coins are credited locally; XP appears only in the notice text.
        MjSave.earnCurrency(InGameCurrency.coin, GameServer.LastMission.coin);
		Mission tMission = GameServer.LastMission;
		TextEffect.Notice(TextLocalization.Language.text("earn") + "[0000D4]" + tMission.xp.ToString("N0") + " [FF0000]XP");
		TextEffect.Notice(TextLocalization.Language.text("earn") + "[0000D4]" + tMission.coin.ToString("N0") + "[-] " + TextLocalization.Language.text("coin"));
        GameServer.missionQuery(0, OnMissionLoaded);
    }

    void OnMissionLoaded(string error, string message) {
        Loading.Hide();
        // OnDisable first, so that the refresh does not raise the tab button a second time.
        OnDisable();
        OnEnable();
    }
}
