/*
 * Groups the MenuControl and AMenuControlListener components under this object into one menu page.
 * Awake finds the owning Menu and collects those components, and Init prepares each control's
 * style. Draw renders the controls only while Active. Show and Hide set Active and forward to
 * every control, and Show also fires every listener.
 */
using UnityEngine;
using System.Collections.Generic;

public class MenuScreen : MonoBehaviour {

    private Menu Menu;
    public bool Active = false;

    [HideInInspector]
    public List<MenuControl> Controls;

    [HideInInspector]
    public List<AMenuControlListener> MenuControlListeners;

    public Font CustomFont;

    [Header("Saved data")]
    public bool ShowBackground = true;

    void Awake() {
        // Looks for the Menu on the parent first, then falls back to searching up the hierarchy.
        Menu = transform.parent.GetComponent<Menu>();
        if (Menu == null) {
            Menu = transform.parent.GetComponentInParent<Menu>();
        }
        // The lists are filled once here, so controls added later are never drawn, and by default
        // inactive children are skipped.
        Controls = new List<MenuControl>(transform.GetComponentsInChildren<MenuControl>());
        MenuControlListeners = new List<AMenuControlListener>(transform.GetComponentsInChildren<AMenuControlListener>());
    }

    public void Init() {
        foreach (MenuControl Control in Controls) {
            Control.Init();
            // CustomFont replaces the menu font that Control.Init just assigned.
            if (CustomFont != null) {
                Control.Style.font = CustomFont;
            }
        }
    }

    public void Draw() {
        if (!Active) {
            return;
        }

        // Saves GUI.color and restores it at the end, so the accent tint does not carry into later
        // OnGUI drawing.
        Color Storage = GUI.color;
        GUI.color = Menu.MenuStyle.Accent;
        foreach (MenuControl Control in Controls) {
            if (Control.enabled && Control.gameObject.activeInHierarchy) {
                Matrix4x4 Mat = Menu.SetMatrix(Control.Alignment);
                Color ColStorage = GUI.color;
                // The tints multiply, for example a white menu accent times (1, 0.5, 0.5, 1) gives
                // (1, 0.5, 0.5, 1).
                GUI.color *= Control.Accent;
                // Under MenuStudio each control is re-initialised on every draw, so changes to its
                // fields appear at once.
                if (Menu.Instance is MenuStudio) {
                    Control.Init();
                    if (CustomFont != null) {
                        Control.Style.font = CustomFont;
                    }
                }
                Control.Draw();
                GUI.matrix = Mat;
                GUI.color = ColStorage;
            }
        }
        if (Menu.Instance is MenuStudio) {
            (Menu.Instance as MenuStudio).gui();
        }
        GUI.color = Storage;
    }

    public void Show() {
        Active = true;
        foreach (MenuControl Control in Controls) {
            Control.Show();
        }
        foreach (AMenuControlListener ML in MenuControlListeners) {
            ML.FireListener();
        }
    }

    public void Hide() {
        Active = false;
        foreach (MenuControl Control in Controls) {
            Control.Hide();
        }
    }
}
