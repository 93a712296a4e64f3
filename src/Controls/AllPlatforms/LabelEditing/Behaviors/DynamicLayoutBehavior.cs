using System;
using System.Linq;
using DYMO.Controls.AllPlatforms.LabelEditing.Interfaces;
using DYMO.LabelAPI;
using DYMO.LabelAPI.Interfaces;

namespace DYMO.Controls.AllPlatforms.LabelEditing.Behaviors
{
    /// <summary>
    /// Layout rules for a fixed-size label. Objects stay within the layout bounds, and moving or
    /// resizing never changes the label size.
    /// </summary>
    public class DynamicLayoutBehavior : BaseLayoutBehavior, ILayoutBehavior
    {
        #region Constructors

        public DynamicLayoutBehavior(ILabel<ILayoutManager> label)
            : base(label)
        { }

        #endregion

        #region ILayoutBehavior Members

        public DYMORect MoveRequest(DYMORect proposedLocation, ViewModels.LabelObjectFrameViewModel movingLOF, CrossPlatform.Common.EnumerableCollection<ViewModels.LabelObjectFrameViewModel> LOFs)
        {
            // user can move object only within the printable area
            return PrintableAreaRestrictedMoveRequest(proposedLocation);
        }

        public void MoveOnLabel(ILabelObject labelObject, DYMOPoint locationInches, CrossPlatform.Common.EnumerableCollection<ViewModels.LabelObjectFrameViewModel> LOFs = null)
        {
            ((IDynamicLayoutManager)CurrentLabel.LayoutManager).Move(labelObject, locationInches);
            // does not affect label size
        }

        /// <summary>
        /// Returns the thumb offset reduced by how far the proposed rect passes the layout bounds.
        /// For example, an X offset of 0.5 with the right edge 0.2 past bounds gives 0.3.
        /// </summary>
        public DYMOPoint ResizeRequest(DYMORect proposedLocation, ThumbData thumbData)
        {
            // when resizing a label report 0 offset in some cases to leave size unchanged

            DYMORect bounds = CurrentLabel.LayoutBounds;
            if (bounds.Contains(proposedLocation))
            {
                // totally inside of bounds - standard constrained resizing is what we want here
                return thumbData.OffsetInches;
            }

            float xExcess = 0;
            float yExcess = 0;
            // Only one horizontal edge is trimmed per call, and a right-edge overshoot wins over a
            // left one.
            if (bounds.Right < proposedLocation.Right)
            {
                // sizing it lower than front/right edge - so we need to clip the right part
                xExcess = proposedLocation.Right - bounds.Right;
            }
            else
            {
                // sizing it higher than back/left edge - so we need to clip left part
                if (bounds.Left > proposedLocation.Left)
                    xExcess = proposedLocation.Left - bounds.Left;
            }

            // Likewise only one vertical edge is trimmed, and a top overshoot wins over a bottom
            // one.
            if (bounds.Top > proposedLocation.Top)
            {
                yExcess = proposedLocation.Top - bounds.Top;
            }
            else
            {
                if (bounds.Bottom < proposedLocation.Bottom)
                {
                    yExcess = proposedLocation.Bottom - bounds.Bottom;
                }
            }

            DYMOPoint clippedInches = thumbData.OffsetInches - new DYMOPoint(xExcess, yExcess);

            // clip it so that the is direction is not changed
            float xClippedInches = clippedInches.X; 
            float yClippedInches = clippedInches.Y;
            // If trimming flips the sign of the offset on an axis, that axis is set to 0 so the
            // drag never reverses direction.
            if (clippedInches.X / thumbData.OffsetInches.X < 0f)
            {
                xClippedInches = 0f;
            }
            if (clippedInches.Y / thumbData.OffsetInches.Y < 0f)
            {
                yClippedInches = 0f;
            }
            return new DYMOPoint(xClippedInches, yClippedInches);
        }

        public void ResizeOnLabel(ILabelObject labelObject, DYMORect rectInches)
        {
            // The position is applied before the size, so the resize starts from the new origin.
            MoveOnLabel(labelObject, rectInches.Location);
            ((IDynamicLayoutManager)CurrentLabel.LayoutManager).ReSize(labelObject, rectInches.Size);
        }

        public bool SupportsSnapLines
        {
            get { return true; }
        }


        #endregion
    }
}
