/*
 * Awake stores the overlay in a static field, so Show and Hide, which toggle its object, need an
 * Awake first.
 */
using UnityEngine;

/// <summary>
/// The loading overlay.
/// </summary>
public class Loading : MonoBehaviour {
    static Loading instance;

    void Awake() { instance = this; }

    public static void Show() { instance.gameObject.SetActive(true); }

    public static void Hide() { instance.gameObject.SetActive(false); }
}
