/*
 * Draws its text as a GUI button and calls OnClick when pressed.
 */
using UnityEngine;

public abstract class MenuButton : MenuText {

    public override void Draw() {
        if (GUI.Button(Position, Text, Style)) {
            OnClick();
        }
    }

    public abstract void OnClick();
}
