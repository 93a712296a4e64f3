/*
 * Checks the layout rules the label editor enforces, through the OpenedLabel harness. It covers
 * which behaviour the factory picks for each layout manager, how a fixed label clips a resize and
 * how growing tape grows and shrinks. It also covers how continuous tape reorders and resizes, how
 * a thumb turns an offset into a new rect, and that a delete does nothing while the layout is
 * locked. Each editing test runs a Drag or Resize, then calls DoneChanging before asserting the
 * stored layout.
 */
using System;
using System.Linq;
using DYMO.Controls.AllPlatforms.LabelEditing;
using DYMO.Controls.AllPlatforms.LabelEditing.Behaviors;
using DYMO.Controls.AllPlatforms.LabelEditing.ViewModels;
using DYMO.CrossPlatform.Services.Interfaces;
using DYMO.LabelAPI;
using DYMO.LabelAPI.Interfaces;
using Xunit;
using static LabelEditor.Tests.OpenedLabel;

namespace LabelEditor.Tests
{
    /// <summary>
    /// The rules the jobs rest on: which behaviour a label gets, what each behaviour allows, and
    /// how a thumb changes a rect.
    /// </summary>
    public class LayoutRuleTests
    {
        /// <summary>
        /// An empty subclass that is none of the three known managers, so the factory has nothing
        /// to map it to.
        /// </summary>
        private class OtherLayoutManager : BaseLayoutManager
        {
        }

        [Fact]
        public void TheBehaviourFollowsTheLayoutManagerAndAnyOtherManagerIsRefused()
        {
            Assert.IsType<GrowingDynamicLayoutBehavior>(LayoutBehaviorFactory.Instance.Create(NewLabel(new GrowingDynamicLayoutManager())));
            Assert.IsType<DynamicLayoutBehavior>(LayoutBehaviorFactory.Instance.Create(NewLabel(new DynamicLayoutManager())));
            Assert.IsType<ContinuousLayoutBehavior>(LayoutBehaviorFactory.Instance.Create(NewLabel(new ContinuousLayoutManager())));
            // A manager the factory does not recognise must throw rather than fall back to some
            // default behaviour.
            Assert.Throws<NotSupportedException>(() => LayoutBehaviorFactory.Instance.Create(NewLabel(new OtherLayoutManager())));
        }

        [Fact]
        public void AFixedLabelClipsAResizeAtThePrintableArea()
        {
            // The text spans x 0.5 to 1.5, so there is 2.4 inches of room before the printable
            // area's right edge at 3.9.
            TextObject text = Place(new TextObject(), 0.5f, 1.3f, 1f, 0.3f);
            using (OpenedLabel opened = new OpenedLabel(new DynamicLayoutManager(), ELabelOrientation.Landscape, text))
            {
                opened.Resize(text, EThumbLocation.BottomRight, 5f, 0f);
                opened.Editor.DoneChanging();

                // Width is 3.9 - 0.5 = 3.4, so the 5 inch drag is cut at the edge; the height is
                // kept because dy is 0.
                AssertRect(text.Layout.Rect, 0.5f, 1.3f, 3.4f, 0.3f);
                // The label itself never grows under a DynamicLayoutManager.
                Assert.Equal(new DYMOSize(4f, 2f), opened.Label.LabelSize);
            }
        }

        [Fact]
        public void GrowingTapeGrowsOnItsFreeEdgeShrinksBackAndClampsTheOthers()
        {
            TextObject text = Place(new TextObject(), 0.5f, 0.3f, 1f, 0.4f);
            using (OpenedLabel opened = new OpenedLabel(new GrowingDynamicLayoutManager(), ELabelOrientation.Landscape, text))
            {
                // Opening fits the bottom edge to the content.
                Assert.Equal(0.8f, opened.Label.LabelSize.Height, 3);

                // Moving down 0.5 puts the text at y 0.8, so its bottom is at 1.2 and the layout
                // bounds follow that new bottom.
                opened.Drag(text, 0f, 0.5f);
                opened.Editor.DoneChanging();
                Assert.Equal(0.8f, text.Layout.Location.Y, 3);
                Assert.Equal(1.2f, opened.Label.LayoutBounds.Bottom, 3);
                // The renderer's label is 0.1 taller than the layout bounds, 1.2 + 0.1.
                Assert.Equal(1.3f, opened.Renderer.LabelBounds.Rect.Size.Height, 3);

                // x goes to 0.5 + 5, clamped to 3.9 - 1 = 2.9; y goes back to 0.3, so the tape
                // shrinks to its opening height of 0.8.
                opened.Editor.MoveRequest(new DYMOPoint(5f, -0.5f), true);
                opened.Editor.DoneChanging();
                AssertRect(text.Layout.Rect, 2.9f, 0.3f, 1f, 0.4f);
                Assert.Equal(0.8f, opened.Label.LabelSize.Height, 3);
                Assert.Equal(0.8f, opened.Renderer.LabelBounds.Rect.Size.Height, 3);
            }
        }

        [Fact]
        public void ContinuousTapeReordersOnADragPastACentreAndFollowsAResize()
        {
            LineObject first = Place(new LineObject(), 0f, 0f, 1f, 0.5f);
            LineObject second = Place(new LineObject(), 0f, 0f, 0.5f, 0.5f);
            LineObject third = Place(new LineObject(), 0f, 0f, 1f, 0.5f);
            using (OpenedLabel opened = new OpenedLabel(new ContinuousLayoutManager(), ELabelOrientation.Landscape, first, second, third))
            {
                // Opening lays objects out left to right in insertion order: 1.1 is the first's
                // end, and 1.6 is 1.1 + 0.5.
                Assert.Equal(1.1f, second.Layout.Location.X, 3);
                Assert.Equal(1.6f, third.Layout.Location.X, 3);
                // The last object ends at 2.6, plus the 0.1 margin, which gives 2.7.
                Assert.Equal(2.7f, opened.Label.LabelSize.Width, 3);

                // The first object's right edge passes the second's centre, so the second shifts back.
                opened.Drag(first, 0.3f, 0f);
                // The right edge moves from 1.1 to 1.4, past the second's centre at 1.35, so the
                // second takes the first slot at 0.1 while the drag is still open.
                Assert.Equal(0.1f, opened.Frame(second).FrameLocationInches.Left, 3);
                opened.Editor.DoneChanging();
                IContinuousLayoutManager manager = (IContinuousLayoutManager)opened.Label.LayoutManager;
                Assert.Equal(new ILabelObject[] { second, first, third }, manager.SortedLabelObjects);
                // After DoneChanging the first follows the second: 0.1 + 0.5 = 0.6, and its frame
                // matches its stored rect.
                Assert.Equal(0.6f, first.Layout.Location.X, 3);
                Assert.Equal(first.Layout.Rect, opened.Frame(first).FrameLocationInches);

                opened.Resize(third, EThumbLocation.RightCenter, 0.5f, 0f);
                opened.Editor.DoneChanging();
                Assert.Equal(1.5f, third.Layout.Size.Width, 3);
                // Widening the last object by 0.5 widens the tape by the same 0.5, from 2.7 to
                // 3.2.
                Assert.Equal(3.2f, opened.Label.LabelSize.Width, 3);
                Assert.Equal(3.2f, opened.Renderer.LabelBounds.Rect.Size.Width, 3);
                // The renderer's printable area is kept equal to the label's layout bounds after
                // the resize.
                Assert.Equal(opened.Label.LayoutBounds, opened.Renderer.PrintableArea.Rect);
            }
        }

        [Fact]
        public void AThumbOnTheTopLeftMovesTheRectOneOnTheBottomRightDoesNotAndNeitherGoesBelowTheMinimum()
        {
            DYMORect rect = new DYMORect(new DYMOPoint(1f, 1f), new DYMOSize(2f, 1f));
            DYMOSize minSize = new DYMOSize(0.5f, 0.5f);
            // Only the top-left thumb moves the rect as well as sizing it; the right-centre thumb
            // resizes along x alone.
            ThumbData topLeft = new ThumbData { Location = EThumbLocation.TopLeft, ResizeType = EThumbResizeType.Multi, ResizeMode = EResizeMode.SizeAndPosition };
            ThumbData bottomRight = new ThumbData { Location = EThumbLocation.BottomRight, ResizeType = EThumbResizeType.Multi, ResizeMode = EResizeMode.SizeOnly };
            ThumbData rightCenter = new ThumbData { Location = EThumbLocation.RightCenter, ResizeType = EThumbResizeType.XOnly, ResizeMode = EResizeMode.SizeOnly };

            topLeft.OffsetInches = new DYMOPoint(-0.5f, -0.25f);
            // Location (1, 1) + (-0.5, -0.25) = (0.5, 0.75); the far edges stay put, so the size
            // grows to 2.5 x 1.25.
            AssertRect(topLeft.ApplyOffset(rect, minSize), 0.5f, 0.75f, 2.5f, 1.25f);
            bottomRight.OffsetInches = new DYMOPoint(0.5f, 0.25f);
            AssertRect(bottomRight.ApplyOffset(rect, minSize), 1f, 1f, 2.5f, 1.25f);
            rightCenter.OffsetInches = new DYMOPoint(0.5f, 0.25f);
            // XOnly drops the 0.25 vertical offset, so the height stays at 1.
            AssertRect(rightCenter.ApplyOffset(rect, minSize), 1f, 1f, 2.5f, 1f);

            topLeft.OffsetInches = new DYMOPoint(1.8f, 0f);
            // A width of 2 - 1.8 = 0.2 falls below the 0.5 minimum, so the width becomes 0.5 and x
            // is set to 3 - 0.5 = 2.5, keeping the right edge.
            AssertRect(topLeft.ApplyOffset(rect, minSize), 2.5f, 1f, 0.5f, 1f);
        }

        [Fact]
        public void DeletingUnderALockedLayoutLeavesTheLabelAsItIs()
        {
            TextObject text = Place(new TextObject(), 0.5f, 0.3f, 1f, 0.4f);
            ILabelService labelService = Service<ILabelService>();
            using (OpenedLabel opened = new OpenedLabel(new DynamicLayoutManager(), ELabelOrientation.Landscape, text))
            {
                try
                {
                    opened.Select(text);
                    // The lock is set after the selection, so the delete is the only call it can
                    // block.
                    labelService.LockedLayout = true;
                    opened.Editor.DeleteSelectedObjects();

                    Assert.Equal(new ILabelObject[] { text }, opened.Label.LayoutManager.LabelObjects);
                    // Neither the layout's objects nor the selection change.
                    Assert.Equal(new ILabelObject[] { text }, Service<ILabelObjectService>().CurrentLabelObjects);
                }
                finally
                {
                    // Cleared in finally, so the flag is reset even when an assertion fails.
                    labelService.LockedLayout = false;
                }
            }
        }
    }
}
