// Stand-in for Unity's immediate-mode GUI (GUI, GUILayout, GUISkin, GUIStyle, GUIStyleState):
// nothing is drawn and nothing clicks a button, so buttons return false; the skin keeps its colours.
namespace UnityEngine
{
    public sealed class GUIStyleState
    {
        public Color textColor { get; set; } = Color.black;
    }

    public sealed class GUIStyle
    {
        public GUIStyleState normal { get; set; } = new GUIStyleState();
    }

    public sealed class GUISkin : Object
    {
        public GUIStyle label { get; set; } = new GUIStyle();
    }

    public static class GUI
    {
        static readonly GUISkin defaultSkin = new GUISkin { name = "GameSkin" };

        public static GUISkin skin { get { return defaultSkin; } }
        public static bool Button(Rect position, string text) { return false; }
        public static void Label(Rect position, string text) { }
    }

    public static class GUILayout
    {
        public static bool Button(string text) { return false; }
    }
}
