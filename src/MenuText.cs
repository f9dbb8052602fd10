/*
 * Label control that copies its content settings into Style during Init and draws Text inside
 * Position.
 */
using UnityEngine;

public class MenuText : MenuTexture {

	[Header("Content")]
    public TextAnchor TextAnchor = TextAnchor.MiddleCenter;
    [Multiline]
    public string Text = string.Empty;
    public Color TextColor = Color.black;
    public int TextSize = 36;
	public Vector2 ContentOffset;

    public override void Init() {
        base.Init();
        Style.alignment = TextAnchor;
		Style.contentOffset = ContentOffset;
        Style.normal.textColor = TextColor;
        Style.active.textColor = TextColor;
        Style.fontSize = TextSize;
        // A null or empty Text falls back to the GameObject's name, so an unset label still shows
        // something.
        if (Text == null || Text.Length == 0) {
            Text = gameObject.name;
        }
    }

    public override void Draw() {
        GUI.Label(Position, Text, Style);
    }
}
