/*
 * A toggle that opens the menu's options screen when turned on and returns from it when turned
 * off.
 */
using UnityEngine;

public class OptionsButton : MenuToggle {

    public override void OnToggle(bool toggled) {
        OptionsScreen Options = Menu.GetComponentInChildren<OptionsScreen>();
        if (toggled) {
            Options.ActivateMenu();
        } else {
            Options.ReturnMenu();
        }
    }
}
