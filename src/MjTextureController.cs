using UnityEngine;

public class MjTextureController : MonoBehaviour {
    public static MjTextureController instance;
    public UITexture m_Background;

    void Awake() { instance = this; }

    /// <summary>
    /// Makes i_Key the player's wallpaper and puts it on the table's background.
    /// </summary>
    public void SetWallpaper(string i_Key) {
        MjSave.instance.wallpaper = i_Key;
        m_Background.mainTexture = Resources.Load<Texture>("Wallpaper/" + i_Key);
    }
}
