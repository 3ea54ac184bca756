/*
 * Runs the timed-play menu. On enable it picks a difficulty tier from the saved coin balance and
 * win count, then fills the item rows with their entry and reward values. On click it routes each
 * row's key text to a game start. Single-player and match starts set static MainHall fields and
 * MjGameControl.GameMode, hide the HUD and call StartGame. Table rows first check a coin floor: a
 * short balance shows the shop prompt, otherwise the code waits two seconds behind a loading cover
 * and then dispatches on GameMode to a play method. The estage and stageInfo values set in
 * OnEnable are read again by the click handlers and by cheatMode3.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using ZallaDexLogin;
public class P5UI_301_InTime : MonoBehaviour {
    /// <summary>
    /// Assigned in Awake, so it refers to the most recently awakened instance of this component.
    /// </summary>
    public static P5UI_301_InTime instance;
    /// <summary>
    /// OnEnable writes to indices 0 through 10, so the inspector array needs at least eleven
    /// entries; Start attaches the click handler to every entry.
    /// </summary>
    public InTimeItem[] m_ItemList;
    public GameObject coinUp;
    public GameObject xpUP;
    /// <summary>
    /// Fields split on '|' from the localized "estage" text. Index 0 is the title, which OnEnable
    /// replaces. Index 1 is parsed as the difficulty number, indices 2 and 3 toggle the XP and coin
    /// boost icons, and index 4 is passed as the first Setup argument.
    /// </summary>
    private string[] stageInfo;
    /// <summary>
    /// Set to the coin-and-win tier in OnEnable, but every click branch overwrites it with the
    /// clicked item's stage, and cheatMode3 prices its entry from it.
    /// </summary>
    private int estage;
	/// <summary>
	/// Set by each table's play method to a value from 0 for the 20/50 table to 6 for the
	/// 10000/30000 table.
	/// </summary>
	public int levelPointScore;
	//小菜場進賭場page
	public GameObject gogotoshop;
	public UILabel lalabel0;
	public UILabel lalabel1000;
	public UILabel lalabel5000;
	public UILabel lalabel10000;
	public UILabel lalabel20000;
	public UILabel lalabel100000;
	public UILabel lalabel300000;
	//等待時的黑畫面
	public GameObject bgshow;
	/// <summary>
	/// Only indices 0 to 17 are read, because the tier loop in OnEnable stops at i = 17.
	/// </summary>
	static int[] winRequired = {0,0,1,2,5,8,16,32,64,128,168,200,256,512,1028,2048,4198,9888,14088,20188,28888};
    void Awake() { instance = this; }

    void OnEnable() {
        stageInfo = TextLocalization.Language.text("estage").Split('|');
        // If the localized string has fewer than five fields, a fixed five-field default is used
        // so the later reads of indices 0 to 4 stay in range.
        if (stageInfo.Length < 5) {
            stageInfo = new string[]{"特別關卡","19","","",""};
        }
        stageInfo[0] = TextLocalization.Language.text("specialstg");
        int diff = 0;
        // The tier rises while both checks pass and stops at the first failure. For example, with
        // 1 win the loop passes i = 0 and i = 1 (0 wins required) and i = 2 (1 win required), then
        // fails at i = 3 (2 wins required), so diff is at most 3 whatever the coin balance.
        for (int i = 0; i < 18; i++) {
            if (MjSave.instance.coin < MjConfig.PointValue(i + 1) * 50) { break; }
            else if (MjSave.instance.win < winRequired[i]) { break; }
            diff = i + 1;
        }
        // diff ranges from 0 to 18, and ePoint is that tier's point value, used for the entry and
        // reward figures of the first four rows.
        int ePoint = MjConfig.PointValue(diff);
        estage = diff;
		//圖片顯示
        int xStage = 0;
        // The display stage uses only the coin test, and allows up to 38 tiers, so it can be
        // higher than the tier that also needs wins.
        for (int i = 0; i < 38; i++) {
            if (MjSave.instance.coin < MjConfig.PointValue(i + 1) * 50) { break; }
			xStage = i + 1;
        }
        // The shown entry condition is ePoint * 50 coins, which matches the coin test used to pick
        // diff.
        m_ItemList[0].Setup(stageInfo[4], stageInfo[0], null, ePoint, ePoint * 3, TextLocalization.Language.text("entercondition"), (ePoint * 50).ToString() + TextLocalization.Language.text("coin"), "estage", estage);
        m_ItemList[1].Setup(string.Empty, TextLocalization.Language.text("godMode"), null, ePoint, ePoint * 3, string.Empty, TextLocalization.Language.text("adsFree"), "estage5", xStage);
		m_ItemList[2].Setup(string.Empty, TextLocalization.Language.text("singleMatch"), null, ePoint, ePoint * 3, string.Empty, string.Empty, "singleMatch",xStage);
		m_ItemList[3].Setup(string.Empty, TextLocalization.Language.text("fourMatch"),   null, ePoint, ePoint * 3, string.Empty, string.Empty,"fourMatch",xStage);
		//小菜場
		int eGame20_50 = 20;
		// This table's reward is 20 * 3 - 10 = 50, where the other tables show three times their
		// entry value.
		m_ItemList[4].Setup(string.Empty, TextLocalization.Language.text("FourMatch_20_50"), null, eGame20_50, eGame20_50 * 3 -10, string.Empty, string.Empty, "FourMatch_20_50",xStage);
		int eGame50_150= 50;
		m_ItemList[5].Setup(string.Empty, TextLocalization.Language.text("FourMatch_50_150"), null, eGame50_150, eGame50_150 * 3, string.Empty, string.Empty, "FourMatch_50_150",xStage);
		int eGame100_300 = 100;
		m_ItemList[6].Setup(string.Empty, TextLocalization.Language.text("FourMatch_100_300"), null, eGame100_300, eGame100_300 * 3, string.Empty, string.Empty, "FourMatch_100_300",xStage);
		int eGame500_1500 = 500;
		m_ItemList[7].Setup(string.Empty, TextLocalization.Language.text("FourMatch_500_1500"), null, eGame500_1500, eGame500_1500 * 3, string.Empty, string.Empty, "FourMatch_500_1500",xStage);
		int eGame1000_3000 = 1000;
		m_ItemList[8].Setup(string.Empty, TextLocalization.Language.text("FourMatch_1000_3000"), null, eGame1000_3000, eGame1000_3000 * 3, string.Empty, string.Empty, "FourMatch_1000_3000",xStage);
		int eGame5000_15000 = 5000;
		m_ItemList[9].Setup(string.Empty, TextLocalization.Language.text("FourMatch_5000_15000"), null, eGame5000_15000, eGame5000_15000 * 3, string.Empty, string.Empty, "FourMatch_5000_15000",xStage);
		int eGame10000_30000 = 10000;
		m_ItemList[10].Setup(string.Empty, TextLocalization.Language.text("FourMatch_10000_30000"), null, eGame10000_30000, eGame10000_30000 * 3, string.Empty, string.Empty, "FourMatch_10000_30000",xStage);




        // An empty field hides the boost icon; any other text shows it.
        coinUp.SetActive(stageInfo[3] != string.Empty);
        xpUP.SetActive(stageInfo[2] != string.Empty);
    }

	// Use this for initialization
	void Start () {
        // Handlers are attached once in Start, but OnEnable re-runs Setup on every activation.
        for (int i = 0; i < m_ItemList.Length; i++)
            UIEventListener.Get(m_ItemList[i].gameObject).onClick = OnItemClick;
	}
	
	public void StartGodMode2()
	{
		// Needs 60 credit. The credit is reported as spent only after StartGame has run.
		if (MjSave.instance.credit < 60)
        {
            TextEffect.Notice(TextLocalization.Language.text("cannotAffordCredit"));
            return;
        }
        // Mode 2 is the single-player cheat table, fixed at stage 19 with no boosts.
        MainHall.godMode = 2;
		MjGameControl.GameMode = GameMode.SinglePlayer;
		MjGameControl.instance.cheatControl.SwitchToSingle();
        MainHall.extraStage = 19;
        MainHall.eStageDiff = 19;
        MainHall.xUp = string.Empty;
        MainHall.cUp = string.Empty;
        OpenPanelButton.Open(null);
        MjHUD.instance.SetActive(false);
        MjGameControl.instance.StartGame();
        GameServer.statsQuery(new StatsQuery(StatsAction.spend, "credit", 60), GameServer.EmptyCallback);
	}
	
	/// <summary>
    /// 賭神人機
    /// </summary>
	public void StartGodMode3()
	{
		// Goes through the two-second loading wait before cheatMode3 checks credit and starts the
		// game.
		StartCoroutine (waitTwoSecCheatMode());
	}
    
    /// <summary>
    /// Dispatches on the clicked item's key text. A key that matches no branch does nothing.
    /// </summary>
    void OnItemClick(GameObject i_Go) {
        InTimeItem tItem = i_Go.GetComponent<InTimeItem>();
        if (tItem.GetKeyText() == "estage") {
            MainHall.godMode = 0;
            MjGameControl.GameMode = GameMode.SinglePlayer;
            estage = tItem.stage;
            int tPoint = 0;
            // If stageInfo[1] is not a number, TryParse leaves tPoint at 0, and that becomes the
            // difficulty.
            int.TryParse(stageInfo[1], out tPoint);
            MainHall.extraStage = estage;
            MainHall.eStageDiff = tPoint;
            MainHall.xUp = stageInfo[2];
            MainHall.cUp = stageInfo[3];
            OpenPanelButton.Open(null);
            MjHUD.instance.SetActive(false);
            MjGameControl.instance.StartGame();
            Debug.Log("執行estage");
        }
        else if (tItem.GetKeyText() == "estage5") {
            MjGameControl.GameMode = GameMode.SinglePlayer;
            // Mode 1 starts at difficulty 19 and charges no coins here.
            MainHall.godMode = 1;
            estage = tItem.stage;
            MainHall.extraStage = estage;
            MainHall.eStageDiff = 19;
            MainHall.xUp = stageInfo[2];
            MainHall.cUp = stageInfo[3];
            OpenPanelButton.Open(null);
            MjHUD.instance.SetActive(false);
            MjGameControl.instance.StartGame();
            Debug.Log("執行estage5  ");
        }
		else if (tItem.GetKeyText() == "singleMatch")
		{
			MjGameControl.GameMode = GameMode.SingleMatch;
			MainHall.godMode = 0;
			estage = tItem.stage;
			MainHall.extraStage = estage;
			MainHall.eStageDiff = 19;
			MainHall.xUp = stageInfo[2];
			MainHall.cUp = stageInfo[3];
			OpenPanelButton.Open(null);
			MjHUD.instance.SetActive(false);
			MjGameControl.instance.StartGame();
			
			
			// Charged after StartGame, and priced from the item's stage (the coin-only display
			// stage), not from the tier chosen in OnEnable.
			ItemCost cost = new ItemCost(InGameCurrency.coin, MjConfig.PointValue(estage) * 3);
			MjSave.pay(cost);
			GameServer.statsQuery(new StatsQuery(StatsAction.spend, "coin", cost.amount), onCoinSpent);
			Debug.Log("執行singleMatch ");
		}
		else if (tItem.GetKeyText() == "fourMatch")
		{
			MjGameControl.GameMode = GameMode.FourMatch;
			MainHall.godMode = 0;
			estage = tItem.stage;
			MainHall.extraStage = estage;
			MainHall.eStageDiff = 19;
			MainHall.xUp = stageInfo[2];
			MainHall.cUp = stageInfo[3];
			OpenPanelButton.Open(null);
			MjHUD.instance.SetActive(false);
			MjGameControl.instance.StartGame();
			
			
			ItemCost cost = new ItemCost(InGameCurrency.coin, MjConfig.PointValue(estage) * 3);
			MjSave.pay(cost);
			GameServer.statsQuery(new StatsQuery(StatsAction.spend, "coin", cost.amount), onCoinSpent);
			Debug.Log("執行fourMatch");
		}
        else if (tItem.GetKeyText() == "FourMatch_20_50") {
			// The 20/50 table only needs a positive balance, and play_20_50 charges no fee.
			if(MjSave.instance.coin <= 0)
			{
				// The shop prompt shows exactly one threshold label, the one that matches this
				// table's coin floor.
				gogotoshop.SetActive(true);
				lalabel0.SetActive(true);
				lalabel1000.SetActive(false);
				lalabel5000.SetActive(false);
				lalabel10000.SetActive(false);
				lalabel20000.SetActive(false);
				lalabel100000.SetActive(false);
				lalabel300000.SetActive(false);
			}
			else{
				MjGameControl.GameMode = GameMode.FourMatch_20_50;
				MainHall.godMode = 0;
				// GameMode is set before the wait because waitTwoSec reads it afterwards to choose
				// the play method.
				StartCoroutine (waitTwoSec());
			}
        }
		else if (tItem.GetKeyText() == "FourMatch_50_150") {
			// Coin floors for the tables run 1000, 5000, 10000, 20000, 100000 and 300000, and the
			// matching play methods charge 150, 300, 1500, 3000, 15000 and 30000.
			if(MjSave.instance.coin< 1000)
			{
				gogotoshop.SetActive(true);
				lalabel1000.SetActive(true);
				lalabel0.SetActive(false);
				lalabel5000.SetActive(false);
				lalabel10000.SetActive(false);
				lalabel20000.SetActive(false);
				lalabel100000.SetActive(false);
				lalabel300000.SetActive(false);
			}
			else{
				MjGameControl.GameMode = GameMode.FourMatch_50_150;
				MainHall.godMode = 0;
				StartCoroutine (waitTwoSec());
			}
		}
		else if (tItem.GetKeyText() == "FourMatch_100_300") {
			if(MjSave.instance.coin< 5000)
			{
				gogotoshop.SetActive(true);
				lalabel5000.SetActive(true);
				lalabel0.SetActive(false);
				lalabel1000.SetActive(false);
				lalabel10000.SetActive(false);
				lalabel20000.SetActive(false);
				lalabel100000.SetActive(false);
				lalabel300000.SetActive(false);
			}
			else{
				MjGameControl.GameMode = GameMode.FourMatch_100_300;
				MainHall.godMode = 0;
				StartCoroutine (waitTwoSec());
			}
		}
		else if (tItem.GetKeyText() == "FourMatch_500_1500") {
			if(MjSave.instance.coin < 10000)
			{
				gogotoshop.SetActive(true);
				lalabel10000.SetActive(true);
				lalabel0.SetActive(false);
				lalabel1000.SetActive(false);
				lalabel5000.SetActive(false);
				lalabel20000.SetActive(false);
				lalabel100000.SetActive(false);
				lalabel300000.SetActive(false);
			}
			else{
				MjGameControl.GameMode = GameMode.FourMatch_500_1500;
				MainHall.godMode = 0;
				StartCoroutine (waitTwoSec());
			}
		}
		else if (tItem.GetKeyText() == "FourMatch_1000_3000") {
			if(MjSave.instance.coin < 20000)
			{
				gogotoshop.SetActive(true);
				lalabel20000.SetActive(true);
				lalabel0.SetActive(false);
				lalabel1000.SetActive(false);
				lalabel5000.SetActive(false);
				lalabel10000.SetActive(false);
				lalabel100000.SetActive(false);
				lalabel300000.SetActive(false);
			}
			else{
				MjGameControl.GameMode = GameMode.FourMatch_1000_3000;
				MainHall.godMode = 0;
				StartCoroutine (waitTwoSec());
			}
		}
		else if (tItem.GetKeyText() == "FourMatch_5000_15000") {
			if(MjSave.instance.coin < 100000)
			{
				gogotoshop.SetActive(true);
				lalabel100000.SetActive(true);
				lalabel0.SetActive(false);
				lalabel1000.SetActive(false);
				lalabel5000.SetActive(false);
				lalabel10000.SetActive(false);
				lalabel20000.SetActive(false);
				lalabel300000.SetActive(false);
			}
			else{
				MjGameControl.GameMode = GameMode.FourMatch_5000_15000;
				MainHall.godMode = 0;
				StartCoroutine (waitTwoSec());
			}
		}
		else if (tItem.GetKeyText() == "FourMatch_10000_30000") {
			if(MjSave.instance.coin < 300000)
			{
				gogotoshop.SetActive(true);
				lalabel300000.SetActive(true);
				lalabel0.SetActive(false);
				lalabel1000.SetActive(false);
				lalabel5000.SetActive(false);
				lalabel10000.SetActive(false);
				lalabel20000.SetActive(false);
				lalabel100000.SetActive(false);
			}
			else{
				MjGameControl.GameMode = GameMode.FourMatch_10000_30000;
				MainHall.godMode = 0;
				StartCoroutine (waitTwoSec());
			}
		}
    }
	/// <summary>
	/// 等待兩秒
	/// </summary>
	/// <returns>The two sec.</returns>
	private IEnumerator waitTwoSec()
	{
		// The loading indicator and the black cover stay up for the full two seconds before the
		// game starts.
		Loading.Show();
		bgshow.SetActive (true);
		yield return new WaitForSeconds(2f);
		Loading.Hide();
		bgshow.SetActive (false);
		// GameMode is read again after the wait, so whatever value it holds at that moment picks
		// the table.
		if(MjGameControl.GameMode == GameMode.FourMatch_20_50){
			play_20_50();
		}
		if(MjGameControl.GameMode == GameMode.FourMatch_50_150){
			play_50_150();
		}
		if(MjGameControl.GameMode == GameMode.FourMatch_100_300){
			play_100_300();
		}
		if(MjGameControl.GameMode == GameMode.FourMatch_500_1500){
			play_500_1500();
		}
		if(MjGameControl.GameMode == GameMode.FourMatch_1000_3000){
			play_1000_3000();
		}
		if(MjGameControl.GameMode == GameMode.FourMatch_5000_15000){
			play_5000_15000();
		}
		if(MjGameControl.GameMode == GameMode.FourMatch_10000_30000){
			play_10000_30000();
		}
		// Runs after the dispatch whichever table was chosen, so every table start shows the leave
		// button.
		MjGameControl.instance.leaveRoomButton.SetActive (true);
		Debug.Log(" MainHall.MjPlus = "+MainHall.MjPlus);
	}
	//小菜場的計算方式
	private void play_20_50()
	{
		OpenPanelButton.Open(null);
		MjHUD.instance.SetActive(false);
		MjGameControl.instance.StartGame();
		// The lowest table charges no entry fee and only records level 0.
		levelPointScore = 0;
		Debug.Log("LevelOne = 20台/50底mainhall type ="+MainHall.godMode+"模式 = "+MjGameControl.GameMode);
	}
	private void play_50_150()
	{
		OpenPanelButton.Open(null);
		MjHUD.instance.SetActive(false);
		MjGameControl.instance.StartGame();
		levelPointScore = 1;
		// The fixed fee is deducted locally first, then reported to the server as a coin spend.
		ItemCost cost = new ItemCost(InGameCurrency.coin, 150);
		MjSave.pay(cost);
		GameServer.statsQuery(new StatsQuery(StatsAction.spend, "coin", cost.amount), onCoinSpent);
		Debug.Log("LevelOne = 50台/150底mainhall type ="+MainHall.godMode);

	}
	private void play_100_300()
	{
		OpenPanelButton.Open(null);
		MjHUD.instance.SetActive(false);
		MjGameControl.instance.StartGame();
		levelPointScore = 2;
		ItemCost cost = new ItemCost(InGameCurrency.coin, 300);
		MjSave.pay(cost);
		GameServer.statsQuery(new StatsQuery(StatsAction.spend, "coin", cost.amount), onCoinSpent);
		Debug.Log("LevelOne = 100台/300底mainhall type ="+MainHall.godMode);
	}
	private void play_500_1500()
	{
		OpenPanelButton.Open(null);
		MjHUD.instance.SetActive(false);
		MjGameControl.instance.StartGame();
		levelPointScore = 3;
		ItemCost cost = new ItemCost(InGameCurrency.coin, 1500);
		MjSave.pay(cost);
		GameServer.statsQuery(new StatsQuery(StatsAction.spend, "coin", cost.amount), onCoinSpent);
		Debug.Log("LevelOne = FourMatch_500_1500底mainhall type ="+MainHall.godMode);
	}
	private void play_1000_3000()
	{
		OpenPanelButton.Open(null);
		MjHUD.instance.SetActive(false);
		MjGameControl.instance.StartGame();
		levelPointScore = 4;
		ItemCost cost = new ItemCost(InGameCurrency.coin, 3000);
		MjSave.pay(cost);
		GameServer.statsQuery(new StatsQuery(StatsAction.spend, "coin", cost.amount), onCoinSpent);
		Debug.Log("LevelOne = FourMatch_1000_3000底+mainhall type ="+MainHall.godMode);
	}
	private void play_5000_15000()
	{
		OpenPanelButton.Open(null);
		MjHUD.instance.SetActive(false);
		MjGameControl.instance.StartGame();
		levelPointScore = 5;
		ItemCost cost = new ItemCost(InGameCurrency.coin, 15000);
		MjSave.pay(cost);
		GameServer.statsQuery(new StatsQuery(StatsAction.spend, "coin", cost.amount), onCoinSpent);
		Debug.Log("LevelOne = FourMatch_1000_3000底+mainhall type ="+MainHall.godMode);
	}
	private void play_10000_30000()
	{
		OpenPanelButton.Open(null);
		MjHUD.instance.SetActive(false);
		MjGameControl.instance.StartGame();
		levelPointScore = 6;
		ItemCost cost = new ItemCost(InGameCurrency.coin, 30000);
		MjSave.pay(cost);
		GameServer.statsQuery(new StatsQuery(StatsAction.spend, "coin", cost.amount), onCoinSpent);
		Debug.Log("LevelOne = FourMatch_1000_3000底+mainhall type ="+MainHall.godMode);
	}
	/// <summary>
	/// 賭神的計算方式
	/// </summary>
	private void cheatMode3()
	{
		
		// Needs 30 credit. Coins are deducted before the mode is set, and the credit spend is
		// reported after StartGame.
		if (MjSave.instance.credit < 30)
		{
			TextEffect.Notice(TextLocalization.Language.text("cannotAffordCredit"));
			return;
		}
		// Priced from whatever estage was last set, either by OnEnable or by a previous click.
		ItemCost cost = new ItemCost(InGameCurrency.coin, MjConfig.PointValue(estage) * 3);
		MjSave.pay(cost);
		GameServer.statsQuery(new StatsQuery(StatsAction.spend, "coin", cost.amount), onCoinSpent);
		
		MainHall.godMode = 3;
		MjGameControl.GameMode = GameMode.CustomMatch;
		//多人賭神專用指令
		MjGameControl.instance.cheatControl.SwitchToMulti();
		MainHall.extraStage = 19;
		MainHall.eStageDiff = 19;
		MainHall.xUp = string.Empty;
		MainHall.cUp = string.Empty;
		OpenPanelButton.Open(null);
		MjHUD.instance.SetActive(false);
		MjGameControl.instance.StartGame();
		// PlayerPrefs.GetInt returns 0 when "faceimage" has never been saved.
		MjGameControl.instance.pictureID=PlayerPrefs.GetInt("faceimage");
		GameServer.statsQuery(new StatsQuery(StatsAction.spend, "credit", 30), GameServer.EmptyCallback);
		
		Debug.Log("賭神多人mainhall type ="+MainHall.godMode+"模式 = "+MjGameControl.GameMode);
		// The god-of-gamblers table has no leave button.
		MjGameControl.instance.leaveRoomButton.SetActive (false);

	}
	/// <summary>
	/// Uses the same cover and two-second wait as waitTwoSec, but always continues to cheatMode3.
	/// </summary>
	private IEnumerator waitTwoSecCheatMode()
	{
		Loading.Show();
		bgshow.SetActive (true);
		yield return new WaitForSeconds(2f);
		Loading.Hide();
		bgshow.SetActive (false);
		cheatMode3 ();
	}

	/// <summary>
	/// Passed as the callback for every coin-spend report in this class; its body takes no action.
	/// </summary>
	private void onCoinSpent(string error, string message) {
	}
}
