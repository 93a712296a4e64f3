/*
 * Each test opens a label through OpenedLabel with a given layout manager, orientation and set of
 * objects, then drives the editor as a user would. It then checks that the label's objects, the
 * renderer's frames and views, and the located services agree. Layout and selection changes are
 * read back from all three sides, so a side that misses an update fails the test.
 */
using System.Linq;
using DYMO.Controls.AllPlatforms.LabelEditing;
using DYMO.Controls.AllPlatforms.LabelEditing.ViewModels;
using DYMO.Controls.AllPlatforms.SnapLines;
using DYMO.CrossPlatform.Services.Events;
using DYMO.CrossPlatform.Services.Interfaces;
using DYMO.LabelAPI;
using DYMO.LabelAPI.Interfaces;
using LabelEditorExample;
using Xunit;
using static LabelEditor.Tests.OpenedLabel;

namespace LabelEditor.Tests
{
    /// <summary>
    /// One test for each label-editor job, through a real label, the located services and the
    /// editor view model, with the example's renderer as the caller's part.
    /// </summary>
    public class LabelEditorJobTests
    {
        /// <summary>
        /// Arguments read as left, top, width and height in inches, as the rect assertions below
        /// confirm. xUnit builds a new instance per test, so each test gets fresh objects.
        /// </summary>
        private readonly TextObject _text = Place(new TextObject("Text"), 0.5f, 1.3f, 1f, 0.3f);
        private readonly BarcodeObject _barcode = Place(new BarcodeObject("Barcode"), 2.6f, 0.3f, 1f, 0.5f);
        private readonly LineObject _line = Place(new LineObject("Line"), 0.5f, 1.75f, 3f, 0.05f);

        [Fact]
        public void OpeningALabelShowsItsBoundsPrintableAreaAndFramesAndFollowsLaterChanges()
        {
            using (OpenedLabel opened = new OpenedLabel(new DynamicLayoutManager(), ELabelOrientation.Landscape, _text, _barcode, _line))
            {
                // The label bounds start at the origin and span the whole label, here 4 x 2
                // inches.
                Assert.Equal(new DYMORect(new DYMOSize(4f, 2f)), opened.Renderer.LabelBounds.Rect);
                Assert.Equal(opened.Label.LayoutBounds, opened.Renderer.PrintableArea.Rect);
                // Frames follow the order in which the objects were passed in.
                Assert.Equal(new[] { "Text", "Barcode", "Line" }, opened.Renderer.Frames.Select(f => f.LabelObject.Name));
                Assert.All(opened.Renderer.Frames, f => Assert.Equal(f.LabelObject.Layout.Rect, f.FrameLocationInches));

                TextObject added = Place(new TextObject("Added"), 0.5f, 0.3f, 1f, 0.3f);
                // Adding through LabelObjects alone gives the renderer a new frame, which starts
                // Active.
                opened.Label.LayoutManager.LabelObjects.Add(added);
                Assert.Equal(4, opened.Renderer.Frames.Count);
                Assert.Equal(EFrameState.Active, opened.Frame(added).State);

                opened.Label.LayoutManager.Remove(_barcode);
                Assert.Equal(new[] { "Text", "Line", "Added" }, opened.Renderer.Frames.Select(f => f.LabelObject.Name));
                // The remaining frames hold z-indexes 0, 100 and 200 in frame order, leaving no
                // gap where the barcode was.
                Assert.Equal(new[] { 0, 100, 200 }, new ILabelObject[] { _text, _line, added }.Select(o => opened.Renderer.ZIndexes[opened.Frame(o)]));

                // Removing an object after the editor is disposed must complete without throwing;
                // nothing else is checked.
                opened.Editor.Dispose();
                opened.Label.LayoutManager.Remove(_text);
            }
        }

        [Fact]
        public void SelectionComesFromTheServiceTheEventAndTheFramesAndIsWrittenBack()
        {
            using (OpenedLabel opened = new OpenedLabel(new DynamicLayoutManager(), ELabelOrientation.Landscape, _text, _barcode, _line))
            {
                ILabelObjectService selection = Service<ILabelObjectService>();
                // Selecting activates the frame and shows its view's handles.
                opened.Select(_text);
                Assert.Equal(EFrameState.Active, opened.Frame(_text).State);
                Assert.True(opened.View(_text).HandlesVisible);

                // Objects are chosen by Name, and the new selection replaces the old one, so Text
                // turns Inactive.
                Service<IDYMOEventService>().GetEvent<SelectLabelObjectsEvent>().Publish(new[] { "Barcode", "Line" });
                Assert.Equal(new[] { EFrameState.Inactive, EFrameState.Active, EFrameState.Active },
                             new ILabelObject[] { _text, _barcode, _line }.Select(o => opened.Frame(o).State));
                Assert.Equal(new ILabelObject[] { _barcode, _line }, selection.CurrentLabelObjects);

                // Activating a frame directly writes the selection back to the service and
                // deactivates the other frames.
                opened.Frame(_text).SetState(EFrameState.Active);
                Assert.Equal(new ILabelObject[] { _text }, selection.CurrentLabelObjects);
                Assert.Equal(EFrameState.Inactive, opened.Frame(_barcode).State);

                // Clearing the selection empties the service and hides the handles again.
                opened.Editor.DeselectAllLabelObjects();
                Assert.Empty(selection.CurrentLabelObjects);
                Assert.False(opened.View(_text).HandlesVisible);
            }
        }

        [Fact]
        public void MovingOnAFixedLabelStopsAtThePrintableAreaAndStoresTheLocation()
        {
            using (OpenedLabel opened = new OpenedLabel(new DynamicLayoutManager(), ELabelOrientation.Landscape, _text, _barcode))
            {
                // The left edge would reach 0.5 + 5 = 5.5, but the 1-inch object stops flush with
                // the printable area. The expected left of 2.9 places that area's right edge at
                // 3.9, and the top stays at 1.3.
                opened.Drag(_text, 5f, 0f);
                // The layout rect is read only after DoneChanging ends the change.
                opened.Editor.DoneChanging();

                AssertRect(_text.Layout.Rect, 2.9f, 1.3f, 1f, 0.3f);
                Assert.Equal(_text.Layout.Rect, opened.Frame(_text).FrameLocationInches);
                Assert.Equal(EFrameState.Active, opened.Frame(_text).State);
            }
        }

        [Fact]
        public void ResizingWithAThumbSnapsAndStoresTheSnappedRect()
        {
            BarcodeObject tall = Place(new BarcodeObject("Tall"), 2.6f, 1.0f, 1f, 0.9f);
            using (OpenedLabel opened = new OpenedLabel(new DynamicLayoutManager(), ELabelOrientation.Landscape, _text, tall))
            {
                // Drags the bottom to 1.3 + 0.3 + 0.28 = 1.88, against the barcode's bottom at 1.0
                // + 0.9 = 1.9; the zero X change keeps the width at 1.
                opened.Resize(_text, EThumbLocation.BottomRight, 0f, 0.28f);
                opened.Editor.DoneChanging();

                // The bottom, 0.02 inch short of the barcode's bottom, snaps onto it.
                AssertRect(opened.Frame(_text).FrameLocationInches, 0.5f, 1.3f, 1f, 0.6f);
                Assert.Equal(opened.Frame(_text).FrameLocationInches, _text.Layout.Rect);
                Assert.Equal(EFrameState.Active, opened.Frame(_text).State);
            }
        }

        [Fact]
        public void SnapLinesAreDrawnDuringAMoveAndTheSmallestOffsetIsStored()
        {
            using (OpenedLabel opened = new OpenedLabel(new DynamicLayoutManager(), ELabelOrientation.Landscape, _text, _barcode))
            {
                // The right edge ends 0.03 inch short of the barcode's left, the top 0.02 below its top.
                opened.Drag(_text, 1.07f, -0.98f);
                // Sorting by direction makes the check independent of the order in which the two
                // lines were added.
                Assert.Equal(new[] { ESnapDirection.X, ESnapDirection.Y }, opened.Renderer.SnapLines.Select(l => l.Payload.SnapDirection).OrderBy(d => d));
                Assert.All(opened.Renderer.SnapLines, l => Assert.Same(opened.Frame(_barcode), l.Payload.Responder));

                opened.Editor.DoneChanging();
                // Snap lines exist only while the change is open.
                Assert.Empty(opened.Renderer.SnapLines);
                // Both snaps apply: the right edge moves from 2.57 to 2.6, giving a left of 1.6,
                // and the top moves from 0.32 to 0.3.
                AssertRect(_text.Layout.Rect, 1.6f, 0.3f, 1f, 0.3f);
                Assert.Equal(_text.Layout.Rect, opened.Frame(_text).FrameLocationInches);
            }
        }

        [Fact]
        public void DeletingRemovesTheSelectedObjectsAndClearsTheSelection()
        {
            using (OpenedLabel opened = new OpenedLabel(new DynamicLayoutManager(), ELabelOrientation.Landscape, _text, _barcode, _line))
            {
                opened.Select(_barcode, _line);
                // Both selected objects go, from the layout manager and from the renderer alike.
                opened.Editor.DeleteSelectedObjects();

                Assert.Equal(new ILabelObject[] { _text }, opened.Label.LayoutManager.LabelObjects);
                Assert.Equal(new[] { "Text" }, opened.Renderer.Frames.Select(f => f.LabelObject.Name));
                Assert.Empty(Service<ILabelObjectService>().CurrentLabelObjects);
                Assert.Empty(opened.Editor.ActiveLOFs);
            }
        }

        [Fact]
        public void LockingStopsMoveAndResizeAndUnlockingGivesBackWhatTheLayoutAllows()
        {
            ILabelService labelService = Service<ILabelService>();
            using (OpenedLabel opened = new OpenedLabel(new ContinuousLayoutManager(), ELabelOrientation.Landscape, _text, _line))
            {
                // LockedLayout lives on a shared service, so it is reset even when an assertion
                // fails.
                try
                {
                    labelService.LockedLayout = true;
                    Assert.True(opened.Editor.LockedLayout);
                    // While the layout is locked, no frame offers moving or resizing, and the
                    // line's view offers no resize either.
                    Assert.All(opened.Renderer.Frames, f => Assert.False(f.SupportsMove || f.SupportsResize));
                    Assert.False(opened.View(_line).SupportsResize);

                    labelService.LockedLayout = false;
                    // Unlocked under the continuous layout, the text can move but not resize,
                    // while the line can resize.
                    Assert.True(opened.Frame(_text).SupportsMove);
                    Assert.False(opened.Frame(_text).SupportsResize);
                    Assert.True(opened.Frame(_line).SupportsResize);
                    Assert.True(opened.View(_line).SupportsResize);
                }
                finally
                {
                    labelService.LockedLayout = false;
                }
            }
        }

        [Fact]
        public void ZoomToFitSetsTheZoomLevelToTheRenderersDelta()
        {
            using (OpenedLabel opened = new OpenedLabel(new DynamicLayoutManager(), ELabelOrientation.Landscape, _text))
            {
                Service<IDYMOEventService>().GetEvent<ZoomToFitEvent>().Publish(null);

                // The example renderer's fit gives 1.5 here, compared to six decimal places.
                Assert.Equal(1.5d, Service<IZoomService>().ZoomLevel, 6);
            }
        }

        [Fact]
        public void ContentAndShapeChangesRefreshTheViewsAndThePrintableAreaShowsTheBorder()
        {
            using (OpenedLabel opened = new OpenedLabel(new DynamicLayoutManager(), ELabelOrientation.Landscape, _text, _barcode))
            {
                // The example renderer's frames count their refreshes, which these casts expose.
                ConsoleLabelFrame boundsView = (ConsoleLabelFrame)opened.Renderer.LabelBounds.Renderer;
                ConsoleLabelFrame printableAreaView = (ConsoleLabelFrame)opened.Renderer.PrintableArea.Renderer;

                // Assigning the FitMode the text already has still counts as a content change.
                // Only the text's view refreshes, and the bounds and printable area refresh once
                // each.
                _text.FitMode = ETextFitMode.ScaleToFit;
                Assert.Equal(new[] { 1, 0 }, new[] { opened.View(_text).RefreshCount, opened.View(_barcode).RefreshCount });
                Assert.Equal(new[] { 1, 1 }, new[] { boundsView.RefreshCount, printableAreaView.RefreshCount });

                // A shape change refreshes the bounds and the printable area again, bringing each
                // count to 2.
                opened.Drag(_barcode, -0.5f, 0f);
                opened.Editor.DoneChanging();
                Assert.Equal(new[] { 2, 2 }, new[] { boundsView.RefreshCount, printableAreaView.RefreshCount });

                // The label's border settings reach the printable area; Black is the border colour
                // the Label constructor sets.
                opened.Label.ShowBorder = true;
                opened.Label.BorderThickness = 2f;
                Assert.True(opened.Renderer.PrintableArea.ShowBorder);
                Assert.Equal(2f, opened.Renderer.PrintableArea.BorderThicknessPoints);
                Assert.Same(Brushes.Black, opened.Renderer.PrintableArea.BorderBrush);
            }
        }
    }
}
