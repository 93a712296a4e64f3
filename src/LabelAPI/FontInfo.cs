using System;

namespace DYMO.LabelAPI
{
    /// <summary>
    /// A font face, its size in points and the brush its text is painted with.
    /// </summary>
    public class FontInfo : ICloneable
    {
        public FontInfo(string fontName, float fontSize, IDYMOBrush brush)
        {
            FontName = fontName;
            FontSize = fontSize;
            Brush = brush;
        }

        public string FontName { get; private set; }

        public float FontSize { get; private set; }

        public IDYMOBrush Brush { get; private set; }

        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
