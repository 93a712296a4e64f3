/*
 * A text object whose FormattedText is created once, with one empty line, and never replaced.
 * Assigning FitMode notifies listeners through OnContentChanged.
 */
using DYMO.LabelAPI.Interfaces;

namespace DYMO.LabelAPI
{
    public class TextObject : BaseLabelObject, ITextObject
    {
        private ETextFitMode _fitMode;

        public TextObject(string name = null)
            : base(name)
        {
            FormattedText = new DYMOFormattedText();
        }

        /// <summary>
        /// Every assignment is a content change.
        /// </summary>
        public ETextFitMode FitMode
        {
            get { return _fitMode; }
            set
            {
                _fitMode = value;
                // Listeners see the content change only after the new value is stored.
                OnContentChanged();
            }
        }

        public DYMOFormattedText FormattedText { get; private set; }
    }
}
