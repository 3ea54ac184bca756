/// <summary>
/// Game kinds held in MjGameControl.GameMode, which StartGame logs.
/// </summary>
public enum GameMode {
    SinglePlayer,
    SingleMatch,
    FourMatch,
    CustomMatch,
    FourMatch_20_50,
    FourMatch_50_150,
    FourMatch_100_300,
    FourMatch_500_1500,
    FourMatch_1000_3000,
    FourMatch_5000_15000,
    FourMatch_10000_30000
}
