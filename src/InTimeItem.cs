using UnityEngine;

/// <summary>
/// One entry of the timed-stage menu: its texts, its stakes as "point/base", and the key that the menu dispatches on.
/// </summary>
public class InTimeItem : MonoBehaviour {
    public UILabel m_Info;
    public UILabel m_Title;
    public UITexture m_Picture;
    public UILabel m_Value;
    public UILabel m_ConditionTitle;
    public UILabel m_Condition;
    public int stage;
    private string m_Key;

    public void Setup(string i_Info, string i_Title, Texture i_Picture, int i_Point, int i_Base, string i_ConditionTitle, string i_Condition, string i_Key, int i_Stage) {
        m_Info.text = i_Info;
        m_Title.text = i_Title;
        // A null picture keeps the item's current image.
        if (i_Picture != null)
            m_Picture.mainTexture = i_Picture;
        m_Value.text = i_Point + "/" + i_Base;
        m_ConditionTitle.text = i_ConditionTitle;
        m_Condition.text = i_Condition;
        m_Key = i_Key;
        stage = i_Stage;
    }

    public string GetKeyText() { return m_Key; }
}
