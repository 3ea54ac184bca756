/*
 * Holds the player's balance, wins and wallpaper in one static instance. pay and earnCurrency
 * change only coin, and save writes all four values to PlayerPrefs and then flushes them.
 */
using UnityEngine;

public enum InGameCurrency { coin }

public class ItemCost {
    public InGameCurrency currency;
    public int amount;

    public ItemCost(InGameCurrency i_Currency, int i_Amount) {
        currency = i_Currency;
        amount = i_Amount;
    }
}

/// <summary>
/// The player's balance, wins and wallpaper, one for the game.
/// </summary>
public class MjSave {
    public static MjSave instance = new MjSave();
    public int coin;
    public int credit;
    public int win;
    /// <summary>
    /// This is the starting wallpaper; Scene puts it on the table background when it loads.
    /// </summary>
    public string wallpaper = "PICITD01";

    // Coins are the only in-game currency.
    public static void pay(ItemCost i_Cost) { instance.coin -= i_Cost.amount; }

    /// <summary>
    /// The currency argument is not read: every amount lands in coin.
    /// </summary>
    public static void earnCurrency(InGameCurrency i_Currency, int i_Amount) { instance.coin += i_Amount; }

    /// <summary>
    /// Nothing is written to disk until this runs, because SetInt and SetString only stage the
    /// values.
    /// </summary>
    public static void save() {
        PlayerPrefs.SetInt("coin", instance.coin);
        PlayerPrefs.SetInt("credit", instance.credit);
        PlayerPrefs.SetInt("win", instance.win);
        PlayerPrefs.SetString("wallpaper", instance.wallpaper);
        PlayerPrefs.Save();
    }
}
