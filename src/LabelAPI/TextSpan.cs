namespace DYMO.LabelAPI
{
    /// <summary>
    /// A run of text in one font on one line of formatted text.
    /// </summary>
    public class TextSpan
    {
        public TextSpan(string text, FontInfo font, ETextFitMode fitMode)
        {
            Text = text;
            Font = font;
            FitMode = fitMode;
        }

        public string Text { get; set; }

        public FontInfo Font { get; private set; }

        public ETextFitMode FitMode { get; private set; }
    }
}
