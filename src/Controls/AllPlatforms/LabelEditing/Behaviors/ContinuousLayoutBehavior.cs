/*
 * Applies drag and resize rules to a continuous label, where objects sit in one row along the
 * label's length: left to right in landscape, top to bottom otherwise. While a frame is dragged,
 * MoveRequest slides neighbouring frames out of the way on screen and marks each one with MoveDir.
 * When the drop lands, MoveOnLabel clears those marks, reorders the objects in the layout manager
 * by swapping them, and asks for the frames to be rebuilt. Resizing passes the thumb offset
 * straight through. Only objects that are neither text nor barcodes may be resized. A change in
 * label length triggers a shape redraw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DYMO.CrossPlatform.Common;
using DYMO.Controls.AllPlatforms.LabelEditing.Interfaces;
using DYMO.Controls.AllPlatforms.LabelEditing.ViewModels;
using DYMO.LabelAPI;
using DYMO.LabelAPI.Interfaces;

namespace DYMO.Controls.AllPlatforms.LabelEditing.Behaviors
{
    public class ContinuousLayoutBehavior : BaseLayoutBehavior, ILayoutBehavior
    {
        public ContinuousLayoutBehavior(ILabel<ILayoutManager> label)
            : base(label)
        {
        }

        /// <summary>
        /// This is null when the label's layout manager is not continuous, and every member below
        /// that uses it then throws NullReferenceException.
        /// </summary>
        protected IContinuousLayoutManager LayoutManager
        {
            get
            {
                return CurrentLabel.LayoutManager as IContinuousLayoutManager;
            }
        }

        /// <summary>
        /// The returned rectangle is the one restricted to the printable area, but the neighbour
        /// checks use the unrestricted proposedLocation. Each other frame is tested against the
        /// midpoint of the dragged rectangle's leading edge. When that point lies inside the
        /// neighbour and past its centre, the neighbour shifts by the dragged object's width or
        /// height toward where the dragged object came from. Example in landscape: a neighbour
        /// spanning 2 to 3 inches has its centre at 2.5. Dragging right to a proposed Right of 2.6
        /// passes that centre, so with a width of 1 the neighbour moves by -1 and gets MoveDir -1.
        /// </summary>
        public DYMORect MoveRequest(DYMORect proposedLocation, LabelObjectFrameViewModel movingLOF, EnumerableCollection<LabelObjectFrameViewModel> LOFs)
        {
            DYMORect moveResult = this.PrintableAreaRestrictedMoveRequest(proposedLocation);

            DYMORect movingLOFRect = movingLOF.FrameLocationInches;
            float deltaX = proposedLocation.Left - movingLOFRect.Left;
            float deltaY = proposedLocation.Top - movingLOFRect.Top;
            foreach (LabelObjectFrameViewModel lof in LOFs)
            {
                if (lof != movingLOF)
                {
                    DYMORect LOF_Base = lof.FrameLocationInches;
                    DYMOPoint moveTo = new DYMOPoint();
                    if (CurrentLabel.Orientation == ELabelOrientation.Landscape)
                    {
                        float moveBy = movingLOF.LabelObject.Layout.Size.Width;
                        if (deltaX > 0)
                        {
                            DYMOPoint p1 = new DYMOPoint(proposedLocation.Right, proposedLocation.Center.Y);
                            // A neighbour that has already shifted left (MoveDir -1) is skipped
                            // here. Dragging back the other way can still shift it right, which
                            // sets MoveDir 1.
                            if (lof.MoveDir != -1 && LOF_Base.Contains(p1))
                            {
                                if (proposedLocation.Right > LOF_Base.Center.X)
                                {
                                    moveTo = new DYMOPoint(-moveBy, 0);
                                    lof.MoveDir = -1;
                                }
                            }
                        }
                        else if (deltaX < 0)
                        {
                            DYMOPoint p1 = new DYMOPoint(proposedLocation.Left, proposedLocation.Center.Y);
                            if (lof.MoveDir != 1 && LOF_Base.Contains(p1))
                            {
                                if (proposedLocation.Left < LOF_Base.Center.X)
                                {
                                    moveTo = new DYMOPoint(moveBy, 0);
                                    lof.MoveDir = 1;
                                }
                            }
                        }
                    }
                    else
                    {
                        float moveBy = movingLOF.LabelObject.Layout.Size.Height;
                        if (deltaY > 0)
                        {
                            DYMOPoint p1 = new DYMOPoint(proposedLocation.Center.X, proposedLocation.Bottom);
                            if (lof.MoveDir != -1 && LOF_Base.Contains(p1))
                            {
                                if (proposedLocation.Bottom > LOF_Base.Center.Y)
                                {
                                    moveTo = new DYMOPoint(0, -moveBy);
                                    lof.MoveDir = -1;
                                }
                            }
                        }
                        else if (deltaY < 0)
                        {
                            DYMOPoint p1 = new DYMOPoint(proposedLocation.Center.X, proposedLocation.Top);
                            if (lof.MoveDir != 1 && LOF_Base.Contains(p1))
                            {
                                if (proposedLocation.Top < LOF_Base.Center.Y)
                                {
                                    moveTo = new DYMOPoint(0, moveBy);
                                    lof.MoveDir = 1;
                                }
                            }
                        }
                    }

                    // Neighbours that did not trigger still get Move, with the default DYMOPoint.
                    // The silent flag keeps all these shifts from firing snap events.
                    lof.Move(moveTo, true);
                }
            }

            return moveResult;
        }

        /// <summary>
        /// The Frame Moved, but for contiguous layouts we need to actually reorder the label objects. There is an array
        /// in the label object which keeps track of the proper order (so I can use indexing ints to sort), what needs
        /// to happen on move is we look at where the label object is in terms of it's locationInches and associate that
        /// with that "frames" label object, then reorder the Label object array appropriately.
        /// </summary>
        public void MoveOnLabel(ILabelObject labelObject, DYMOPoint locationInches, EnumerableCollection<LabelObjectFrameViewModel> LOFs)
        {
            // first clear all the move dir flags
            foreach (LabelObjectFrameViewModel lof in LOFs)
            {
                // Clearing the flags lets the next drag shift any neighbour again.
                lof.MoveDir = 0;
            }

            // First throws InvalidOperationException if the object is not among the layout
            // manager's objects, and the lookup in LOFs below does the same if the object has no
            // frame.
            ILabelObject currentObj = LayoutManager.LabelObjects.First(a => a.Equals(labelObject));
            var orderedObjects = LayoutManager.SortedLabelObjects.ToList(); // NOTE * IMPORTANT * ToList() is required to clone the array, so moves only in the copy and not the actual array till after its done
            int currentIndex = orderedObjects.IndexOf(currentObj);
            LabelObjectFrameViewModel lvm = LOFs.First(a => a.LabelObject.Equals(labelObject));
            List<LabelObjectFrameViewModel> orderedLOFSbyLocation;

            if (CurrentLabel.Orientation == ELabelOrientation.Landscape)
            {
                // Sorting all frames by their leading coordinate puts the dragged frame at the
                // index where it was dropped in the row.
                orderedLOFSbyLocation = LOFs.OrderBy(lo => lo.FrameLocationInches.Left).ToList();
            }
            else
            {
                orderedLOFSbyLocation = LOFs.OrderBy(lo => lo.FrameLocationInches.Top).ToList();
            }

            int newIndex = orderedLOFSbyLocation.IndexOf(lvm);

            // Example: moving from index 1 to 3 gives diff 2, dir 1 and pos 2, so the object is
            // swapped with entries 2 and then 3 of the copy, walking forward one place per swap.
            // Moving from 3 to 1 swaps it with entries 2 and then 1. The copy keeps these indices
            // fixed while the manager's own order changes.
            int diff = Math.Abs(newIndex - currentIndex);
            if (diff != 0)
            {
                int dir = (newIndex - currentIndex) / diff;
                int pos = currentIndex + dir;

                for (int i = 0; i != diff; i++)
                {
                    ILabelObject pivotObj = orderedObjects[pos + i * dir];
                    LayoutManager.SwapObjectPositions(currentObj, pivotObj);
                }
            }

            // Raises the recreate request naming the moved object, once the layout manager holds
            // the new order.
            this.OnRecreateMe(labelObject);
        }

        /// <summary>
        /// The proposed rectangle is ignored, and the thumb's own offset is accepted unchanged.
        /// </summary>
        public DYMOPoint ResizeRequest(DYMORect proposedLocation, ThumbData thumbData)
        {
            return thumbData.OffsetInches;
        }

        /// <summary>
        /// Only the size of rectInches is passed on, and its position is dropped.
        /// </summary>
        public void ResizeOnLabel(ILabelObject labelObject, DYMORect rectInches)
        {
            LayoutManager.ReSize(labelObject, rectInches.Size);
        }

        public override void FitLabelToContent()
        {
            base.FitLabelToContent();
        }

        public override bool CanObjectBeResized(ILabelObject labelObject)
        {
            // Text and barcode objects cannot be resized in a continuous layout.
            return !(labelObject is ITextObject) && !(labelObject is IBaseBarcodeObject);
        }
        
        /// <summary>
        /// Base handling runs first, so added or deleted objects still request a rebuild, and a
        /// length change then also redraws the shape.
        /// </summary>
        protected override void OnLabelChanged(object sender, LabelChangedEventArgs args)
        {
            base.OnLabelChanged(sender, args);

            if (args.Change == ELabelChangeType.ContinuousLabelLengthChanged)
            {
                OnRedrawLabelShape();
            }
        }

        public bool SupportsSnapLines
        {
            get
            {
                return false;
            }
        }
    }
}
