/// <summary>
/// What the game reads when it starts: the god mode, the stage and its difficulty, and the boosts.
/// </summary>
public static class MainHall {
    public static int godMode;
    public static int extraStage;
    public static int eStageDiff;
    public static string xUp = string.Empty;
    public static string cUp = string.Empty;
    public static int MjPlus;
}
