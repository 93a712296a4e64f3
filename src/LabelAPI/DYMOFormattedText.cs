using System.Collections.Generic;
using System.Linq;

namespace DYMO.LabelAPI
{
    /// <summary>
    /// Text as lines of spans. There is always at least one line.
    /// </summary>
    public class DYMOFormattedText
    {
        private readonly List<List<TextSpan>> _lines = new List<List<TextSpan>> { new List<TextSpan>() };

        /// <summary>
        /// Replaces the whole text: one line for each line of text, each empty line holding no
        /// span, so String.Empty leaves one empty line.
        /// </summary>
        public void SetString(string text, FontInfo font)
        {
            _lines.Clear();
            foreach (string line in text.Split('\n'))
            {
                List<TextSpan> spans = new List<TextSpan>();
                if (line.Length > 0)
                {
                    spans.Add(new TextSpan(line, font, ETextFitMode.ScaleToFit));
                }
                _lines.Add(spans);
            }
        }

        public void AddTextSpanToLastLine(TextSpan span)
        {
            _lines[_lines.Count - 1].Add(span);
        }

        /// <summary>
        /// Every span, line after line, in order.
        /// </summary>
        public IEnumerable<TextSpan> AllTextSpans
        {
            get { return _lines.SelectMany(line => line).ToList(); }
        }
    }
}
