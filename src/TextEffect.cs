/*
 * Notice sets the label of the last awakened effect and activates it, so it needs that Awake
 * first.
 */
using UnityEngine;

public class TextEffect : MonoBehaviour {
    static TextEffect instance;
    public UILabel m_Label;

    void Awake() { instance = this; }

    public static void Notice(string i_Text) {
        instance.m_Label.text = i_Text;
        instance.gameObject.SetActive(true);
    }
}
