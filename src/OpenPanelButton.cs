using UnityEngine;

public static class OpenPanelButton {
    static GameObject s_Opened;

    /// <summary>
    /// Hides the panel opened before and shows this one; null only hides.
    /// </summary>
    public static void Open(GameObject i_Panel) {
        if (s_Opened != null) s_Opened.SetActive(false);
        s_Opened = i_Panel;
        if (i_Panel != null) i_Panel.SetActive(true);
    }
}
