/*
 * Awake keeps the HUD in a static field for other code to reach.
 */
using UnityEngine;

public class MjHUD : MonoBehaviour {
    public static MjHUD instance;

    void Awake() { instance = this; }
}
