/*
 * Draws a logo texture centred on a 1280x720 virtual screen on every OnGUI pass.
 */
using UnityEngine;

public class SplashLogo : MonoBehaviour
{

    public Texture2D Logo;

    private Rect Rect;

    public int width = 500;
    public int height = 211;

    void Start()
    {
        Rect.width = width;
        Rect.height = height;
        // With the default 500x211 size, the centring gives x = 390 and y = 254.5.
        Rect.x = (1280 - Rect.width) / 2;
        Rect.y = (720 - Rect.height) / 2;

    }

    void OnGUI()
    {
        Menu.SetMatrix(MenuAlignment.MiddleCenter);
        if (Logo != null)
        {
            GUI.DrawTexture(Rect, Logo);
        }
    }

}
