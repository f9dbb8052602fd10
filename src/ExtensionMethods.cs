/*
 * Formats a Color's RGB as bracketed uppercase hex, for example white gives [FFFFFF]; alpha is
 * ignored.
 */
using UnityEngine;
 
public static class ExtensionMethods
{
    public static string Hex(this Color color) {
        byte red = (byte)(color.r * 255f);
        byte green = (byte)(color.g * 255f);
        byte blue = (byte)(color.b * 255f);

        return("["+string.Format("{0:X2}{1:X2}{2:X2}", red, green, blue)+"]");
    }
}
