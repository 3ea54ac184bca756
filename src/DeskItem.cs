using UnityEngine;

/// <summary>
/// One wallpaper of the carousel, shown by the UITexture on its own object; an unselected one is dimmed.
/// </summary>
public class DeskItem : MonoBehaviour {
    private string m_Key;
    private bool m_Select;

    public void Setup(string i_Key, bool i_Select) {
        m_Key = i_Key;
        m_Select = i_Select;
    }

    public void Init() {
        GetComponent<UITexture>().mainTexture = Resources.Load<Texture>("Wallpaper/" + m_Key);
        SetSelect(m_Select);
    }

    public void SetSelect(bool i_Select) {
        m_Select = i_Select;
        GetComponent<UITexture>().alpha = i_Select ? 1f : 0.5f;
    }

    public string GetKeyText() { return m_Key; }
}
