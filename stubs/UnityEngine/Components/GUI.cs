// Stand-in for UnityEngine's immediate-mode GUI types (GUI, GUIStyle, GUISkin) and Font with its glyph API; nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Font keeps the glyph entries asked for through RequestCharactersInTexture in characterInfo,
    /// adding each character, size and style only once, with a size of zero or less taking
    /// fontSize, and the metrics come from fixed proportions of that size.
    /// </summary>
    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    public struct CharacterInfo
    {
        public int index, size;
        public FontStyle style;
        public int advance { get; set; }
        public int glyphWidth { get; set; }
        public int glyphHeight { get; set; }
        public int bearing { get; set; }
        public int minX { get; set; }
        public int maxX { get; set; }
        public int minY { get; set; }
        public int maxY { get; set; }
    }

    public class Font : Object
    {
        readonly HashSet<(char, int, FontStyle)> m_InTexture = new HashSet<(char, int, FontStyle)>();

        public Font() { }

        public int fontSize { get; set; } = 16;
        public CharacterInfo[] characterInfo { get; set; } = new CharacterInfo[0];

        // Glyph metrics of the stand-in: a fixed proportion of the size (no font file is read).
        internal static CharacterInfo Glyph(char c, int size, FontStyle style)
        {
            float w = char.IsWhiteSpace(c) ? 0.28f : char.IsUpper(c) || char.IsDigit(c) ? 0.62f : 0.52f;
            if (style == FontStyle.Bold || style == FontStyle.BoldAndItalic) w *= 1.08f;
            int adv = (int)Math.Round(size * w), h = char.IsWhiteSpace(c) ? 0 : (int)Math.Round(size * 0.72);
            return new CharacterInfo { index = c, size = size, style = style, advance = adv, glyphWidth = Math.Max(0, adv - 1), glyphHeight = h, bearing = 0, minX = 0, maxX = Math.Max(0, adv - 1), minY = 0, maxY = h };
        }

        /// <summary>
        /// Any character that is not a control character counts as present here, unlike Unity,
        /// which checks the glyphs the font really has.
        /// </summary>
        public bool HasCharacter(char c) => !char.IsControl(c);
        public void RequestCharactersInTexture(string characters, int size, FontStyle style)
        {
            if (characters == null) return;
            int s = size > 0 ? size : fontSize;
            var infos = new List<CharacterInfo>(characterInfo);
            foreach (char c in characters)
                if (HasCharacter(c) && m_InTexture.Add((c, s, style))) infos.Add(Glyph(c, s, style));
            characterInfo = infos.ToArray();
        }
    }

    public class GUIStyleState
    {
        public Color textColor = Color.black;
    }

    public class GUIStyle
    {
        public GUIStyle() { }

        public string name { get; set; } = "";
        public int fontSize { get; set; }
        public TextAnchor alignment { get; set; }
        public GUIStyleState normal { get; set; } = new GUIStyleState();
    }

    public class GUISkin : ScriptableObject
    {
        public GUIStyle[] customStyles { get; set; } = { new GUIStyle { name = "custom" } };
    }

    public static class GUI
    {
        static GUISkin s_Skin;
        public static GUISkin skin { get { return s_Skin ?? (s_Skin = new GUISkin { name = "GameSkin" }); } set { s_Skin = value; } }

        public static void Label(Rect position, string text, GUIStyle style) { }
    }
}
