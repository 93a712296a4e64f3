using DYMO.Controls.AllPlatforms.LabelEditing.Interfaces;

namespace LabelEditorExample
{
    /// <summary>
    /// The caller's view of the label bounds or of the printable area: it counts the refreshes
    /// the view model asks for. Its rect is the view model's.
    /// </summary>
    public class ConsoleLabelFrame : IPrintableArea
    {
        public int RefreshCount { get; private set; }

        public void Refresh()
        {
            RefreshCount++;
        }

        public void Dispose()
        {
        }
    }
}
