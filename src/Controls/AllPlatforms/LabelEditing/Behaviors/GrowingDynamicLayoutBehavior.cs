using System;
using System.Linq;
using DYMO.Controls.AllPlatforms.LabelEditing.Interfaces;
using DYMO.LabelAPI;
using DYMO.LabelAPI.Interfaces;

namespace DYMO.Controls.AllPlatforms.LabelEditing.Behaviors
{
    /// <summary>
    /// Layout rules for growing tape. The layout is grown to contain the object first, then
    /// refitted to the content after every move or resize.
    /// </summary>
    public class GrowingDynamicLayoutBehavior : BaseLayoutBehavior, ILayoutBehavior
    {
        #region Constructors

        public GrowingDynamicLayoutBehavior(ILabel<ILayoutManager> label)
            : base(label)
        { }

        #endregion

        #region ILayoutBehavior Members

        public bool SupportsSnapLines
        {
            get { return true; }
        }

        public void MoveOnLabel(ILabelObject labelObject, DYMOPoint newLocationInches, CrossPlatform.Common.EnumerableCollection<ViewModels.LabelObjectFrameViewModel> LOFs = null)
        {
            // Keeps the object's current size, so the layout grows to hold the whole frame at its
            // new spot.
            DYMORect locationRectInches = new DYMORect(newLocationInches, labelObject.Layout.Size);
            // Must come before Move so the layout already contains the target location.
            ResizeParentForMove(labelObject, locationRectInches);

            ((IDynamicLayoutManager)CurrentLabel.LayoutManager).Move(labelObject, newLocationInches);
            // Refits the label to all content, so it can also shrink once the object has moved
            // away from an edge.
            FitLabelToContent();
            OnRedrawLabelShape(); // if ResizeParentForMove didn't do it, we want to make sure it is redrawn
        }

        /// <summary>
        /// Edges that are clamped cannot grow. The edge left unclamped (right in portrait, bottom
        /// in landscape) is where the label extends.
        /// </summary>
        public DYMORect MoveRequest(DYMORect proposedLocation, ViewModels.LabelObjectFrameViewModel movingLOF, CrossPlatform.Common.EnumerableCollection<ViewModels.LabelObjectFrameViewModel> LOFs)
        {
            if (CurrentLabel.LayoutBounds.Contains(proposedLocation))
            {
                return proposedLocation;
            }

            float proposedLeft = proposedLocation.Left;
            float proposedRight = proposedLocation.Right;
            float proposedTop = proposedLocation.Top;
            float proposedBottom = proposedLocation.Bottom;

            // the proposed location for the moving frame is out of the label bounds
            DYMORect locationRect = CurrentLabel.LayoutBounds;
            if (CurrentLabel.Orientation == ELabelOrientation.Portrait)
            {
                if (proposedLeft < locationRect.Left)
                    proposedLeft = locationRect.Left;
                if (proposedTop < locationRect.Top)
                    proposedTop = locationRect.Top;
                // Assigned after the top clamp, so a bottom overshoot overrides it and the frame's
                // bottom sits on the bounds bottom.
                if (proposedBottom > locationRect.Bottom)
                    proposedTop = locationRect.Bottom - proposedLocation.Size.Height;
            }
            else
            {
                if (proposedLeft < locationRect.Left)
                    proposedLeft = locationRect.Left;
                if (proposedTop < locationRect.Top)
                    proposedTop = locationRect.Top;
                // Assigned after the left clamp, so a right overshoot overrides it and the frame's
                // right sits on the bounds right.
                if (proposedRight > locationRect.Right)
                    proposedLeft = locationRect.Right - proposedLocation.Size.Width;
            }


            return new DYMORect(new DYMOPoint(proposedLeft, proposedTop), proposedLocation.Size);
        }

        public void ResizeOnLabel(ILabelObject labelObject, DYMORect newLocationInches)
        {
            ResizeParentForMove(labelObject, newLocationInches);
            MoveOnLabel(labelObject, newLocationInches.Location);
            // try growing the layout if resize location is outside of current bounds
            // This will ensure we allawys have bounds to resize within
            ((IDynamicLayoutManager)CurrentLabel.LayoutManager).ReSize(labelObject, newLocationInches.Size);
            FitLabelToContent();
            OnRedrawLabelShape(); // if ResizeParentForMove didn't do it, we want to make sure it is redrawn
        }

        /// <summary>
        /// Like the fixed-label version, but it limits only the edges that cannot grow. It returns
        /// the adjusted thumb offset.
        /// </summary>
        public DYMOPoint ResizeRequest(DYMORect proposedLocation, ThumbData thumbData)
        {
            DYMORect bounds = CurrentLabel.LayoutBounds;
            if (bounds.Contains(proposedLocation))
            {
                // totally inside of bounds - standard constrained resizing is what we want here
                return thumbData.OffsetInches;
            }

            float xOffset = 0;
            float yOffset = 0;
            DYMORect proposedBounds;
            if (CurrentLabel.Orientation == ELabelOrientation.Portrait)
            {
                if (bounds.Left > proposedLocation.Left)
                {
                    // sizing it higher than back/left edge - so we need to reset this
                    xOffset = proposedLocation.Left - bounds.Left;
                }

                float topExcess = 0;
                float bottomExcess = 0;
                if (bounds.Top > proposedLocation.Top)
                {
                    topExcess = proposedLocation.Top - bounds.Top;
                }

                if (bounds.Bottom < proposedLocation.Bottom)
                {
                    bottomExcess = proposedLocation.Bottom - bounds.Bottom;
                }

                // we need to find the biggest offset in this case
                yOffset = topExcess;
                // Keeps the larger overshoot by magnitude. For example, top -0.1 and bottom 0.3
                // give 0.3.
                if (Math.Abs(bottomExcess) > Math.Abs(topExcess))
                {
                    yOffset = bottomExcess;
                }
            }
            else
            {
                float rightExcess = 0;
                float leftExcess = 0;

                if (bounds.Right < proposedLocation.Right)
                {
                    // sizing it lower than front/right edge - so we need to clip the right part
                    rightExcess = proposedLocation.Right - bounds.Right;
                }

                if (bounds.Left > proposedLocation.Left)
                {
                    // sizing it higher than back/left edge - so we need to reset this
                    leftExcess = proposedLocation.Left - bounds.Left;
                }

                // we need to find the biggest offset in this case
                xOffset = leftExcess;
                if (Math.Abs(rightExcess) > Math.Abs(leftExcess))
                {
                    xOffset = rightExcess;
                }

                if (bounds.Top > proposedLocation.Top)
                {
                    yOffset = proposedLocation.Top - bounds.Top;
                }

                // but if we are out by both - than we only want height offset
                if (Math.Abs(rightExcess) > 0f && Math.Abs(leftExcess) > 0f)
                {
                    return new DYMOPoint(0f, yOffset);
                }
            }

            DYMOPoint clippedInches = thumbData.OffsetInches - new DYMOPoint(xOffset, yOffset);

            // now additional check - will the resizing now even be contained
            thumbData.OffsetInches = clippedInches;
            proposedBounds = thumbData.ApplyOffset(proposedLocation, new DYMOSize());
            // If the frame would still fall outside on the limited axis, that axis's offset is
            // dropped to 0.
            if (CurrentLabel.Orientation == ELabelOrientation.Portrait)
            {
                // when a portrait label is over the top or bellow bottom, we want to loose only height clip
                if (bounds.Top > proposedBounds.Top || bounds.Bottom < proposedBounds.Bottom)
                {
                    clippedInches = new DYMOPoint(clippedInches.X, 0);
                }
            }
            else
            {
                if (bounds.Left > proposedBounds.Left || bounds.Right < proposedBounds.Right)
                {
                    clippedInches = new DYMOPoint(0, clippedInches.Y);
                }
            }
            return clippedInches;
        }

        /// <summary>
        /// Passing null means no particular object, so the layout manager fits the label to all
        /// content.
        /// </summary>
        public override void FitLabelToContent()
        {
            // we don't have any known object in case of LOF - general FitToContent 
            ResizeParentForMove(null, null);
        }


        #endregion

        #region Protected methods

        protected bool ResizeParentForMove(ILabelObject labelObject, DYMORect rectInches)
        {
            ((IGrowingDynamicLayoutManager)CurrentLabel.LayoutManager).GrowLayoutToContain(rectInches);
            // Always returns true.
            return true;
        }

        #endregion
    }
}
