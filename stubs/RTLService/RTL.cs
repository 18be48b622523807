// Stand-in for the RTL text plug-in (RTLService): wraps text to a width and lays each line out right to left, keeping numbers in reading order.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

namespace RTLService
{
    public static class RTL
    {
        public enum NumberFormat { Latin, European }

        static readonly Regex Number = new Regex(@"[0-9]+([.,:][0-9]+)*");

        /// <summary>
        /// numberFormat and tashkeel are ignored, and width is estimated at half the font size (14
        /// if unset) per character rather than measured from glyphs.
        /// </summary>
        public static string ConvertWordWrap(string text, float width, GUIStyle style, NumberFormat numberFormat = NumberFormat.European, bool tashkeel = true)
        {
            if (string.IsNullOrEmpty(text)) return text;
            float charWidth = (style != null && style.fontSize > 0 ? style.fontSize : 14) * 0.5f;
            int maxChars = width > 0f ? Math.Max(1, (int)(width / charWidth)) : int.MaxValue;
            var lines = new List<string>();
            foreach (var para in text.Replace("\r", "").Split('\n'))
            {
                string line = "";
                foreach (var word in para.Split(' '))
                {
                    if (line.Length > 0 && line.Length + 1 + word.Length > maxChars) { lines.Add(line); line = word; }
                    else line = line.Length > 0 ? line + " " + word : word;
                }
                lines.Add(line);
            }
            for (int i = 0; i < lines.Count; i++) lines[i] = Convert(lines[i]);
            return string.Join("\n", lines);
        }

        public static string Convert(string line)
        {
            var chars = line.ToCharArray();
            Array.Reverse(chars);
            return Number.Replace(new string(chars), m => { var d = m.Value.ToCharArray(); Array.Reverse(d); return new string(d); });
        }
    }
}
