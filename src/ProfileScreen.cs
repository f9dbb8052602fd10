/*
 * Profile page that shows the saved nickname or Guest, and enables log-off only when a nickname is
 * stored. Like OptionsScreen, it saves the previous screen and the inGame flag so ReturnMenu can
 * restore both.
 */
using UnityEngine;

public class ProfileScreen : MenuScreen
{

    public MenuText UserNameMenu;
    public MenuButton LogOffButton;

    [HideInInspector]
    private string backMenu = "Main";
    private bool wasInGame =false;

    public void ActivateMenu()
    {

        if (PlayerPrefs.HasKey("nickname"))
        {
            UserNameMenu.Text = PlayerPrefs.GetString("nickname");
            // Drops the first and last characters of the stored value, so a stored string of
            // length n shows n minus 2 characters.
            UserNameMenu.Text = UserNameMenu.Text.Substring(1, UserNameMenu.Text.Length - 2);
            LogOffButton.enabled = true;

        }
        else
        {
            UserNameMenu.Text = "Guest";
            LogOffButton.enabled = false;
        }

        // Must run before Activate, which makes this screen the active one.
        backMenu = Menu.Instance.ActiveMenuScreen.name;
        Menu.Instance.Activate(name);
        if (GameManager.I != null)
        {
            wasInGame = GameManager.I.inGame;
            GameManager.I.inGame = false;
        }
        else
        {
            wasInGame = false;
        }
    }

    /// <summary>
    /// Without an earlier ActivateMenu call, backMenu is still Main and wasInGame is false.
    /// </summary>
    public void ReturnMenu()
    {
        Menu.Instance.Activate(backMenu);
        if (GameManager.I != null)
        {
            GameManager.I.inGame = wasInGame;

        }


    }

}
