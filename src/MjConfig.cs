/// <summary>
/// The game's fixed tables.
/// </summary>
public static class MjConfig {
    static int[] pointSteps = {10, 15, 20, 30, 50, 80};

    /// <summary>
    /// The stake table: the point value of stake level 0 to 38, rising 10, 15, 20, 30, 50, 80, then the same steps
    /// times 100, 1000 and so on; 50 times the top value still fits an int.
    /// </summary>
    public static int PointValue(int i_Level) {
        int tValue = pointSteps[i_Level % pointSteps.Length];
        for (int i = 0; i < i_Level / pointSteps.Length; i++) tValue *= 10;
        return tValue;
    }
}
