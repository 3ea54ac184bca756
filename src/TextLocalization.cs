using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's texts in its language, from the key=value lines of Resources/Language.txt.
/// </summary>
public class TextLocalization {
    public static TextLocalization Language = new TextLocalization("Language");
    private Dictionary<string, string> m_Texts = new Dictionary<string, string>();

    TextLocalization(string i_File) {
        foreach (string line in Resources.Load<TextAsset>(i_File).text.Split('\n')) {
            int at = line.IndexOf('=');
            if (at > 0) m_Texts[line.Substring(0, at)] = line.Substring(at + 1).TrimEnd('\r');
        }
    }

    /// <summary>
    /// A key that the file lacks reads as the key itself.
    /// </summary>
    public string text(string i_Key) {
        string tText;
        return m_Texts.TryGetValue(i_Key, out tText) ? tText : i_Key;
    }
}
