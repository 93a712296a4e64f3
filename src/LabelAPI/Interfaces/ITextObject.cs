/*
 * A label object holding lines of formatted text and its fit mode.
 */
namespace DYMO.LabelAPI.Interfaces
{
    public interface ITextObject : ILabelObject
    {
        ETextFitMode FitMode { get; set; }

        DYMOFormattedText FormattedText { get; }
    }
}
