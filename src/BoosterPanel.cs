/*
 * Keeps the last panel to run Awake in a static field, so BoosterButton can clear all of that
 * panel's highlights without a reference to it. With no panel awake, the clear does nothing.
 */
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// The panel of the level's booster buttons.
/// </summary>
public class BoosterPanel : MonoBehaviour {

    static BoosterPanel current;

    public List<BoosterButton> buttons = new List<BoosterButton>();

    void Awake() {
        current = this;
    }

    public static void ClearHighlightForAllButtons() {
        if (!current) {
            return;
        }
        foreach (BoosterButton button in current.buttons) {
            button.SetHighlightedState(false, true);
        }
    }

}
