using UnityEngine;

public class OptionsButton : MenuToggle {

    public override void OnToggle(bool toggled) {
        if (toggled) {
            Menu.GetComponentInChildren<OptionsScreen>().ActivateMenu();
        } else {
            Menu.GetComponentInChildren<OptionsScreen>().ReturnMenu();
        }
    }
}
