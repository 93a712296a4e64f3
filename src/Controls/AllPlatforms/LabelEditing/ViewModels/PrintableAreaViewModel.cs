using DYMO.Controls.AllPlatforms.LabelEditing.Interfaces;
using DYMO.LabelAPI;
using DYMO.LabelAPI.Interfaces;

namespace DYMO.Controls.AllPlatforms.LabelEditing.ViewModels
{
    /// <summary>
    /// Whole-label frame for the printable area. The border properties cast the label to
    /// ISupportsBorder, so they throw InvalidCastException for labels that do not implement it.
    /// </summary>
    public class PrintableAreaViewModel : LabelFrameViewModel
    {
        public PrintableAreaViewModel(ILabel<ILayoutManager> label)
            : base(label.LayoutBounds, label.LabelInfo.BackgroundColor, label)
        {
            CurrentLabel = label;
            // This lambda cannot be unsubscribed, and the base Dispose removes only its own
            // handler, so this one stays attached to the label.
            CurrentLabel.LabelChanged += (o, a) =>
            {
                if (a.Change == ELabelChangeType.LabelObjectShapeChanged)
                {
                    Renderer.Refresh();
                }
            };
        }

        private ILabel<ILayoutManager> CurrentLabel { get; set; }

        /// <summary>
        /// This Renderer hides the base ILabelFrame Renderer, so the base handler refreshes a
        /// different property than this one.
        /// </summary>
        public IPrintableArea Renderer { get; set; }

        public IDYMOBrush BorderBrush
        {
            get { return ((ISupportsBorder)CurrentLabel).BorderColor; }
        }

        public float BorderThicknessPoints
        {
            get { return ((ISupportsBorder)CurrentLabel).BorderThickness; }
        }

        public bool ShowBorder
        {
            get { return ((ISupportsBorder)CurrentLabel).ShowBorder; }
        }

        public EDashPattern BorderStyle
        {
            get { return ((ISupportsBorder)CurrentLabel).BorderStyle; }
        }

    }
}
