/*
 * A button that passes its Url to Application.OpenURL when clicked.
 */
using UnityEngine;

public class MenuMoreGamesButton : MenuButton {

    public string Url;

    public override void OnClick() {
        Application.OpenURL(Url);
    }
}
