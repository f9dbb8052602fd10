/*
 * Abstract menu control that adds a texture array for its subclasses.
 */
using UnityEngine;

public abstract class MenuMultiTexture : MenuControl {

    [Header("Visuals")]
    public Texture2D[] Textures;

}
