// Stand-in for Grasshopper: the fonts the canvas draws text with.
using System;
using System.Drawing;

namespace Grasshopper.Kernel
{
    public static class GH_FontServer
    {
        private static readonly Lazy<Font> s_standard = new Lazy<Font>(() => new Font(FontFamily.GenericSansSerif, 8f));

        /// <summary>The font of parameter names and capsule texts.</summary>
        public static Font StandardAdjusted => s_standard.Value;

        /// <summary>The width in pixels of a text in a font, measured with System.Drawing.</summary>
        public static int StringWidth(string text, Font font)
        {
            if (string.IsNullOrEmpty(text)) return 0;
            using (var bitmap = new Bitmap(1, 1))
            using (var graphics = Graphics.FromImage(bitmap))
                return (int)Math.Ceiling(graphics.MeasureString(text, font ?? StandardAdjusted).Width);
        }
    }
}
