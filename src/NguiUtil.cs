using UnityEngine;

public static class NguiUtil {
    public static void SetActive(this Component i_Comp, bool i_State) {
        i_Comp.gameObject.SetActive(i_State);
    }

    /// <summary>
    /// Tweens the widget to i_Scale times its size; i_Speed is the inverse of the tween's duration.
    /// </summary>
    public static void TweenSize(UIWidget i_Widget, float i_Scale, float i_Speed) {
        TweenScale.Begin(i_Widget.gameObject, 1f / i_Speed, Vector3.one * i_Scale);
    }
}
