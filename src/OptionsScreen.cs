/*
 * Options page that remembers the screen it was opened from and clears the game's inGame flag
 * while it is shown.
 */
using UnityEngine;

public class OptionsScreen : MenuScreen {

    [HideInInspector]
    private string backMenu = "Main";
    private bool wasInGame = false;

    public void ActivateMenu()
    {

		transform.parent.GetComponentInChildren<OptionsButton>().Toggle(true);

        // Saves the current screen's name before Activate switches screens, so ReturnMenu can go
        // back to it.
        backMenu = Menu.Instance.ActiveMenuScreen.name;
        Menu.Instance.Activate(name);

        if (GameManager.I != null)
        {
            // Stores inGame and clears it, and ReturnMenu restores it. Without a GameManager,
            // wasInGame is reset to false.
            wasInGame = GameManager.I.inGame;
            GameManager.I.inGame = false;
        }
        else
        {
            wasInGame = false;
        }
    }

    /// <summary>
    /// Before any ActivateMenu call, this returns to Main.
    /// </summary>
    public void ReturnMenu()
    {
        Menu.Instance.Activate(backMenu);
		transform.parent.GetComponentInChildren<OptionsButton>().Toggle(false);
        if (GameManager.I != null)
        {
            GameManager.I.inGame = wasInGame;

        }

    }

}
