using UnityEngine;
using System.Collections.Generic;

public class Menu : MonoBehaviour {

    public static Menu Instance { get; private set; }

    public MenuStyle MenuStyle = new MenuStyle();

    [HideInInspector]
    public MenuScreen ActiveMenuScreen;

    private List<MenuScreen> Screens;

    void Awake() {
        Instance = this;
    }

    void Start() {
        Screens = new List<MenuScreen>(GetComponentsInChildren<MenuScreen>());
        foreach (MenuScreen Item in Screens) {
            Item.Init();
            if (Item.Active) {
                Item.Show();
                // The first screen shown is the one that Activate hides first.
                if (ActiveMenuScreen == null) {
                    ActiveMenuScreen = Item;
                }
            }
        }
    }

    void OnGUI() {
        foreach (MenuScreen Item in Screens) {
            Item.Draw();
        }
    }

    public void Activate(string name) {
        ActiveMenuScreen.Hide();
        ActiveMenuScreen = Screens.Find(Item => Item.name == name);
        ActiveMenuScreen.Show();
    }

    /// <summary>
    /// Scales the 1280 by 720 layout to fit the screen and places it by the alignment; returns the
    /// matrix it replaced.
    /// </summary>
    public static Matrix4x4 SetMatrix(MenuAlignment Alignment) {
        Matrix4x4 Old = GUI.matrix;
        float Scale = System.Math.Min(Screen.width / 1280f, Screen.height / 720f);
        // The alignments run left to right, then top to bottom.
        float X = (Screen.width - 1280 * Scale) * ((int)Alignment % 3) / 2;
        float Y = (Screen.height - 720 * Scale) * ((int)Alignment / 3) / 2;
        GUI.matrix = Matrix4x4.TRS(new Vector3(X, Y, 0), Quaternion.identity, new Vector3(Scale, Scale, 1));
        return Old;
    }
}
