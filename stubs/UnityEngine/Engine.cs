// Stand-in for the Unity engine (not the engine): GUI, input, time, random numbers, logging,
// the player's settings, the screen and the browser.
using System.Collections.Generic;

namespace UnityEngine
{
    // The renderer's stand-in: each call adds a line to Host.Drawn, with its rect in screen pixels.
    public static class GUI
    {
        public static Matrix4x4 matrix = Matrix4x4.identity;
        public static Color color = Color.white;
        internal static Vector2? click;

        public static void Label(Rect position, string text, GUIStyle style) => Draw(text, position, style);
        public static void DrawTexture(Rect position, Texture image) => Draw(image.name, position, null);
        public static bool Button(Rect position, string text, GUIStyle style) => Draw(text, position, style);
        public static bool Toggle(Rect position, bool value, string text, GUIStyle style) => Draw(text, position, style) != value;

        // Tells whether this frame's click falls in the drawn rect.
        private static bool Draw(string content, Rect position, GUIStyle style)
        {
            Vector3 min = matrix.MultiplyPoint3x4(new Vector3(position.x, position.y, 0));
            Vector3 max = matrix.MultiplyPoint3x4(new Vector3(position.x + position.width, position.y + position.height, 0));
            string font = style?.font == null ? "" : " " + style.font.name;
            Host.Drawn.Add($"{content} {new Rect(min.x, min.y, max.x - min.x, max.y - min.y)} {color}{font}");
            return click is Vector2 p && p.x >= min.x && p.x < max.x && p.y >= min.y && p.y < max.y;
        }
    }

    public static class Input
    {
        internal static List<KeyCode> down = new List<KeyCode>();

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
    }

    public static class Time
    {
        public static float timeScale = 1;

        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class Random
    {
        private static System.Random source = new System.Random();

        public static void InitState(int seed) => source = new System.Random(seed);
        public static int Range(int min, int max) => source.Next(min, max);
        public static float Range(float min, float max) => min + (float)source.NextDouble() * (max - min);
    }

    public static class Debug
    {
        /// <summary>
        /// A null message throws here, whereas Unity logs "Null".
        /// </summary>
        public static void Log(object message)
        {
            System.Console.WriteLine(message);
            Host.Log.Add(message.ToString());
        }
    }

    // Kept in memory for the run.
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, string> values = new Dictionary<string, string>();

        public static bool HasKey(string key) => values.ContainsKey(key);
        public static string GetString(string key) => values.GetValueOrDefault(key, "");
        public static void SetString(string key, string value) => values[key] = value;
        public static void DeleteKey(string key) => values.Remove(key);
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1280;
        public static int height { get; private set; } = 720;

        /// <summary>
        /// Takes effect at once and ignores fullscreen, whereas Unity switches only after the
        /// current frame and also sets full-screen mode.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    public static class Application
    {
        // The browser's stand-in: the address is logged.
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
    }
}
