using System.Collections.Generic;

/// <summary>
/// The mall's page is not in these files; only the wallpapers that it sells are.
/// </summary>
public class P5UI_210_Mall {
    public static List<string> wallpaper = new List<string> { "PICITD02", "PICITD03", "PICITD04", "PICITD05" };
}
