// Stand-in for the NGUI widgets (global namespace, as NGUI has): only the members that the pages and the example host
// call. It keeps the widgets' state and draws nothing; a click reaches a UIEventListener's onClick through the host.
using System;
using UnityEngine;

public class UIWidget : MonoBehaviour {
    public int depth;
    public float alpha = 1f;
}

public class UILabel : UIWidget {
    public string text = string.Empty;
}

public class UITexture : UIWidget {
    public Texture mainTexture;
}

public class UIScrollView : MonoBehaviour { }

public class UICenterOnChild : MonoBehaviour {
    public Action<GameObject> onCenter;

    // Centres on the target at once: there is no spring to wait for.
    public void CenterOn(Transform target) {
        if (onCenter != null) onCenter(target.gameObject);
    }
}

public class UIEventListener : MonoBehaviour {
    public Action<GameObject> onClick;

    public static UIEventListener Get(GameObject go) {
        return go.GetComponent<UIEventListener>() ?? go.AddComponent<UIEventListener>();
    }
}

public class TweenScale {
    // Lands on the end scale at once.
    public static void Begin(GameObject go, float duration, Vector3 scale) { go.transform.localScale = scale; }
}
