/*
 * On click, deletes the stored nickname, then leaves the enclosing profile screen.
 */
using UnityEngine;

public class LogOffButton : MenuButton {

    public override void OnClick() {
        PlayerPrefs.DeleteKey("nickname");
        GetComponentInParent<ProfileScreen>().ReturnMenu();
    }
}
