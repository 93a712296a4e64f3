/*
 * Label frame view model for the printable area. Its rectangle is the label's LayoutBounds, taken
 * once at construction, while its border settings are read live from the label on each access.
 */
using DYMO.Controls.AllPlatforms.LabelEditing.Interfaces;
using DYMO.LabelAPI;
using DYMO.LabelAPI.Interfaces;

namespace DYMO.Controls.AllPlatforms.LabelEditing.ViewModels
{
    public class PrintableAreaViewModel : LabelFrameViewModel
    {
        public PrintableAreaViewModel(ILabel<ILayoutManager> label)
            : base(label.LayoutBounds, label.LabelInfo.BackgroundColor, label)
        {
            CurrentLabel = label;
        }

        private ILabel<ILayoutManager> CurrentLabel { get; set; }

        /// <summary>
        /// The base ILabelFrame Renderer seen as a printable area, so the base handler refreshes
        /// this one on the label's shape and content changes.
        /// </summary>
        public new IPrintableArea Renderer
        {
            // The cast throws InvalidCastException if a renderer that is not an IPrintableArea was
            // set through the base property.
            get { return (IPrintableArea)base.Renderer; }
            set { base.Renderer = value; }
        }

        /// <summary>
        /// Each border property casts the label to ISupportsBorder on every read, so a label
        /// without that interface throws InvalidCastException here.
        /// </summary>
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
