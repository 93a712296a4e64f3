using System;
using DYMO.LabelAPI.Interfaces;

namespace DYMO.LabelAPI
{
    /// <summary>
    /// A label of a given size with its printable area (LayoutBounds) inside it. Its layout
    /// manager places the objects and reports each change, which the label raises as
    /// LabelChanged. Callers add objects through LayoutManager.LabelObjects.
    /// </summary>
    public class Label : ILabel<ILayoutManager>, ISupportsBorder
    {
        public Label(DYMOSize labelSize, DYMORect layoutBounds, ELabelOrientation orientation, BaseLayoutManager layoutManager)
        {
            LabelSize = labelSize;
            LayoutBounds = layoutBounds;
            Orientation = orientation;
            LabelInfo = new LabelInfo();
            BorderColor = Brushes.Black;
            BorderThickness = 1f;
            layoutManager.Label = this;
            LayoutManager = layoutManager;
        }

        public event EventHandler<LabelChangedEventArgs> LabelChanged;

        public ILayoutManager LayoutManager { get; private set; }

        public DYMORect LayoutBounds { get; private set; }

        public DYMOSize LabelSize { get; private set; }

        public ELabelOrientation Orientation { get; private set; }

        public LabelInfo LabelInfo { get; private set; }

        #region ISupportsBorder

        public IDYMOBrush BorderColor { get; set; }

        /// <summary>
        /// In points.
        /// </summary>
        public float BorderThickness { get; set; }

        public bool ShowBorder { get; set; }

        public EDashPattern BorderStyle { get; set; }

        #endregion

        /// <summary>
        /// Moves the right (or else the bottom) edge of the layout bounds to edge; the label's size
        /// changes by as much, so its margins stay.
        /// </summary>
        internal void MoveLayoutEdge(bool rightEdge, float edge)
        {
            DYMOPoint change = rightEdge ? new DYMOPoint(edge - LayoutBounds.Right, 0f) : new DYMOPoint(0f, edge - LayoutBounds.Bottom);
            LabelSize = LabelSize + change;
            LayoutBounds = new DYMORect(LayoutBounds.Location, LayoutBounds.Size + change);
        }

        internal void OnLabelChanged(ELabelChangeType change, ILabelObject labelObject)
        {
            if (LabelChanged != null)
            {
                LabelChanged(this, new LabelChangedEventArgs(change, labelObject));
            }
        }
    }
}
