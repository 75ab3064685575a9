// Stand-in for the game engine's immediate-mode GUI. The engine is the host and is not rebuilt: this
// plain replacement draws nothing; it keeps each call in a draw list for the host and answers buttons
// from the frame's click.
using System;

namespace UnityEngine
{
    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }

    public class Material : Object
    {
        public Color color;
    }

    public class GUIStyle
    {
        public string name;
        public int fontSize;

        public override string ToString()
        {
            return name;
        }
    }

    public class GUISkin : Object
    {
        public GUIStyle label;
        public GUIStyle[] customStyles;
    }

    public static class GUI
    {
        /// <summary>
        /// Stays null until something sets it; Unity instead falls back to its built-in default
        /// skin.
        /// </summary>
        public static GUISkin skin { get; set; }

        public static bool Button(Rect position, string text, GUIStyle style)
        {
            Draw("Button", position, Describe(text, style));
            return Clicked(position);
        }

        public static bool Button(Rect position, Texture image)
        {
            Draw("Button", position, Describe(null, null, image));
            return Clicked(position);
        }

        public static void Label(Rect position, string text, GUIStyle style)
        {
            Draw("Label", position, Describe(text, style));
        }

        public static void DrawTexture(Rect position, Texture image)
        {
            if (!image)
            {
                throw new ArgumentException("texture is null");
            }
            Draw("DrawTexture", position, image.name);
        }

        static string Describe(string text, GUIStyle style, Texture image = null)
        {
            string what = string.IsNullOrEmpty(text) ? "" : "\"" + text + "\" ";
            return what + (image ? image.name : style != null ? style.name : "");
        }

        static void Draw(string kind, Rect position, string what)
        {
            Engine.drawn.Add(new DrawCall { kind = kind, rect = position, what = what });
        }

        /// <summary>
        /// Only the first Button drawn over the frame's click gets true; Unity returns true on
        /// release of a press made on the button.
        /// </summary>
        static bool Clicked(Rect position)
        {
            if (Engine.clickTaken || !Engine.click.HasValue || !position.Contains(Engine.click.Value))
            {
                return false;
            }
            Engine.clickTaken = true;
            return true;
        }
    }
}
