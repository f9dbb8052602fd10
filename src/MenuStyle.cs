/*
 * Serializable font and accent for the menu; the accent defaults to white.
 */
using UnityEngine;

[System.Serializable]
public class MenuStyle {

    public Font Font;
    public Color Accent = Color.white;
}
