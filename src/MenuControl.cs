/*
 * Base for menu widgets, holding an alignment, a screen rect, an accent tint and a GUIStyle. Init
 * seeds that style with centred text and the menu font, and subclasses must implement Draw.
 */
using UnityEngine;

public abstract class MenuControl : MonoBehaviour {

    [Header("Positioning")]
    public MenuAlignment Alignment;
    public Rect Position;
    public Color Accent = Color.white;
    [HideInInspector]
    public GUIStyle Style = new GUIStyle();

    public virtual void Init() {
        Style.alignment = TextAnchor.MiddleCenter;
        Style.font = Menu.MenuStyle.Font;
    }

    protected Menu Menu {
        get {
            return Menu.Instance;
        }
    }

    public abstract void Draw();

    public virtual void Show() { }

    public virtual void Hide() { }

}
