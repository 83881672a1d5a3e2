// Stands in for the Unity engine: the immediate-mode GUI, GUI elements, UI text and placeholder textures.
using System.Text.RegularExpressions;

namespace UnityEngine
{
    public static class GUI
    {
        /// <summary>One thing drawn by OnGUI: a button, box or texture, with what it shows.</summary>
        public sealed class Drawn
        {
            public string Kind, Label;
            public Rect Rect;
            public Color Color;
            public Vector2 Center => new Vector2(Rect.x + Rect.width / 2, Rect.y + Rect.height / 2);
        }

        public static Color color;
        public static Color backgroundColor;
        public static GUISkin skin { get; } = new GUISkin();

        static void Draw(string kind, Rect rect, string label) =>
            Device.Current.drawing.Add(new Drawn { Kind = kind, Label = Regex.Replace(label ?? "", "<[^>]*>", ""), Rect = rect, Color = color });

        /// <summary>True for the first button whose rect holds this frame's click; the click is used up.</summary>
        public static bool Button(Rect rect, string text, GUIStyle style = null) => Pressed(rect, text);
        public static bool Button(Rect rect, Texture image) => Pressed(rect, image == null ? "" : image.name);

        static bool Pressed(Rect rect, string label)
        {
            Draw("button", rect, label);
            var device = Device.Current;
            if (device.clickNow is Vector2 p && rect.Contains(p))
            {
                device.clickNow = null;
                return true;
            }
            return false;
        }

        public static void Box(Rect rect, string text, GUIStyle style) => Draw("box", rect, text);

        public static void DrawTexture(Rect rect, Texture image, ScaleMode mode, bool alphaBlend) =>
            Draw("texture", rect, image == null ? "" : image.name);
    }

    public sealed class GUISkin
    {
        public GUIStyle button => new GUIStyle("button");
    }

    public sealed class GUIStyle
    {
        public int fontSize;
        public GUIStyle(string name) { }
        public GUIStyle(GUIStyle other) { fontSize = other.fontSize; }
    }

    public enum ScaleMode { ScaleToFit }

    /// <summary>A named placeholder: there is no art.</summary>
    public class Texture : Object
    {
        public Texture(string name) { this.name = name; }
    }

    public sealed class GUITexture : Behaviour
    {
        public Rect pixelInset;
    }

    public sealed class GUIText : Behaviour
    {
        public string text = "";
        public int fontSize;
    }
}

namespace UnityEngine.UI
{
    public sealed class Text : Behaviour
    {
        public string text = "";
        public int fontSize = 14;
    }
}
