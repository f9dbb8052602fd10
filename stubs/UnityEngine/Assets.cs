// Stand-in for the Unity engine (not the engine): assets, light, text, GUI styles and inspector attributes.
using System;

namespace UnityEngine
{
    public class Font : Object
    {
        public Font(string name) { this.name = name; }
    }

    public class Texture : Object { }

    // Blank: the stand-in draws no pixels.
    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { }
    }

    public class Material : Object
    {
        public Color color = Color.white;
    }

    public class Light : Behaviour
    {
        public float intensity = 1;
    }

    public class GUIText : Behaviour
    {
        public string text;
        public Material material = new Material();
    }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public class GUIStyle
    {
        public TextAnchor alignment;
        public Font font;
        public int fontSize;
        public Vector2 contentOffset;
        public GUIStyleState normal = new GUIStyleState(), active = new GUIStyleState();
    }

    // Inspector attributes: there is no inspector here.
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip) { }
    }

    public class HideInInspector : Attribute { }

    public class MultilineAttribute : Attribute { }
}
