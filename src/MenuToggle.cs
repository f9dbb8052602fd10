/*
 * Toggle button whose Draw calls OnToggle only when the user changes the state. Toggle(bool) sets
 * the state without calling OnToggle.
 */
using UnityEngine;

public abstract class MenuToggle : MenuButton {

    private bool toggle;

    public void Toggle(bool t) {
        toggle = t;
    }

    public override void Draw() {
        bool temp = GUI.Toggle(Position, toggle, Text, Style);
        if (toggle != temp) {
            toggle = temp;
            OnToggle(toggle);
        }
    }

    override public void OnClick() { }

    public abstract void OnToggle(bool toggled);
}
