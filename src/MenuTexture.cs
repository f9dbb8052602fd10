/*
 * Draws its texture over its rect, and draws nothing while no texture is set.
 */
using UnityEngine;

public class MenuTexture : MenuControl {

    [Header("Visuals")]
    public Texture2D Texture;

    public override void Draw() {
        if (Texture != null) {
            GUI.DrawTexture(Position, Texture);
        }
    }
}
