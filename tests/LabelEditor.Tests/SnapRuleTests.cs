using System.Linq;
using DYMO.Controls.AllPlatforms.LabelEditing;
using DYMO.Controls.AllPlatforms.LabelEditing.ViewModels;
using DYMO.Controls.AllPlatforms.SnapLines;
using DYMO.LabelAPI;
using Xunit;
using static LabelEditor.Tests.OpenedLabel;

namespace LabelEditor.Tests
{
    /// <summary>
    /// Which lines answer a move or resize, and which guide lines the renderer is told to draw.
    /// The label's and the printable area's centre lines lie at x 2 and y 1; the objects keep
    /// clear of them.
    /// </summary>
    public class SnapRuleTests
    {
        [Fact]
        public void AResizeByTheRightCentreThumbUsesNeitherTheLeftLineNorTheHorizontalOnes()
        {
            // The left edge is 0.02 from the left of the object below, the top 0.02 below the top of the one aside.
            TextObject text = Place(new TextObject(), 0.52f, 0.32f, 1f, 0.3f);
            TextObject below = Place(new TextObject(), 0.5f, 1.2f, 1.2f, 0.5f);
            TextObject aside = Place(new TextObject(), 2.5f, 0.3f, 1f, 0.4f);
            using (OpenedLabel opened = new OpenedLabel(new DynamicLayoutManager(), ELabelOrientation.Landscape, text, below, aside))
            {
                opened.Resize(text, EThumbLocation.RightCenter, 0.3f, 0f);
                Assert.Empty(opened.Renderer.SnapLines);
                opened.Editor.DoneChanging();

                AssertRect(text.Layout.Rect, 0.52f, 0.32f, 1.3f, 0.3f);
            }
        }

        [Fact]
        public void ALabelEdgeAnswersOnlyAnExactMatch()
        {
            TextObject text = Place(new TextObject(), 0.5f, 0.5f, 1f, 0.3f);
            using (OpenedLabel opened = new OpenedLabel(new DynamicLayoutManager(), ELabelOrientation.Landscape, text))
            {
                // 0.02 from the printable area's left edge: no answer.
                opened.Drag(text, -0.38f, 0f);
                Assert.Empty(opened.Renderer.SnapLines);
                opened.Editor.DoneChanging();
                Assert.Equal(0.12f, text.Layout.Location.X, 3);

                opened.Drag(text, -1f, 0f);
                SnapLineViewModel edge = Assert.Single(opened.Renderer.SnapLines);
                Assert.True(edge.Payload.IsLabelEdge);
                Assert.Same(opened.Renderer.PrintableArea, edge.Payload.Responder);
                opened.Editor.DoneChanging();
            }
        }

        [Fact]
        public void OnlyTheBestGuideLineOfADirectionStaysDrawn()
        {
            TextObject text = Place(new TextObject(), 0.4f, 0.6f, 1f, 0.3f);
            TextObject far = Place(new TextObject(), 1.54f, 1.2f, 0.5f, 0.3f);
            TextObject near = Place(new TextObject(), 1.51f, 0.15f, 0.3f, 0.2f);
            TextObject between = Place(new TextObject(), 1.53f, 1.6f, 0.2f, 0.2f);
            using (OpenedLabel opened = new OpenedLabel(new DynamicLayoutManager(), ELabelOrientation.Landscape, text, far, near, between))
            {
                // The right edge comes 0.04 from the far object's left, 0.01 from the near one's,
                // then 0.03 from the one between: only the near line replaces the one drawn.
                opened.Drag(text, 0.1f, 0f);
                SnapLineViewModel best = Assert.Single(opened.Renderer.SnapLines);
                Assert.Same(opened.Frame(near), best.Payload.Responder);
                Assert.Single(opened.Renderer.Received, "RemoveSnapLine");

                opened.Editor.DoneChanging();
                Assert.Equal(1.51f, text.Layout.Rect.Right, 3);
            }
        }

        [Fact]
        public void ADeletedObjectNoLongerAnswers()
        {
            TextObject text = Place(new TextObject(), 0.5f, 0.5f, 1f, 0.3f);
            TextObject deleted = Place(new TextObject(), 2.5f, 1.2f, 0.6f, 0.4f);
            using (OpenedLabel opened = new OpenedLabel(new DynamicLayoutManager(), ELabelOrientation.Landscape, text, deleted))
            {
                opened.Select(deleted);
                opened.Editor.DeleteSelectedObjects();

                // Where the deleted object was, 0.02 off its left and top edges.
                opened.Drag(text, 1.98f, 0.72f);
                Assert.Empty(opened.Renderer.SnapLines);
                opened.Editor.DoneChanging();
                AssertRect(text.Layout.Rect, 2.48f, 1.22f, 1f, 0.3f);
            }
        }
    }
}
