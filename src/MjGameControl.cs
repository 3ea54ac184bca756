using UnityEngine;

/// <summary>
/// Whether the god mode plays alone or at a table of four.
/// </summary>
public class CheatControl {
    public bool multi;
    public void SwitchToSingle() { multi = false; }
    public void SwitchToMulti() { multi = true; }
}

/// <summary>
/// The table. StartGame starts a game with what MainHall and GameMode hold; the mahjong game itself is not in these
/// files, so the table only shows itself and logs what it was asked to play.
/// </summary>
public class MjGameControl : MonoBehaviour {
    public static MjGameControl instance;
    public static GameMode GameMode;
    public CheatControl cheatControl = new CheatControl();
    public GameObject leaveRoomButton;
    public int pictureID;

    void Awake() { instance = this; }

    public void StartGame() {
        gameObject.SetActive(true);
        Debug.Log("StartGame " + GameMode + " godMode=" + MainHall.godMode + " stage=" + MainHall.extraStage + " diff=" + MainHall.eStageDiff + " multi=" + cheatControl.multi);
    }
}
