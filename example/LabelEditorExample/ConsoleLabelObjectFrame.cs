using DYMO.Controls.AllPlatforms.LabelEditing;
using DYMO.Controls.AllPlatforms.LabelEditing.Interfaces;
using DYMO.LabelAPI;

namespace LabelEditorExample
{
    /// <summary>
    /// The caller's view of one label object's frame: it keeps the frame's rect in inches, starting
    /// at the object's own rect, and hands out the eight resize thumbs.
    /// </summary>
    public class ConsoleLabelObjectFrame : ILabelObjectFrame
    {
        public ConsoleLabelObjectFrame(DYMORect rectInches)
        {
            FrameLocationInches = rectInches;
        }

        public DYMORect FrameLocationInches { get; private set; }

        public bool SupportsResize { get; set; }

        public bool SupportsMove { get; set; }

        public bool HandlesVisible { get; private set; }

        public int RefreshCount { get; private set; }

        public void Move(DYMOPoint deltaInches)
        {
            FrameLocationInches = FrameLocationInches + deltaInches;
        }

        public void Resize(DYMORect rectInches)
        {
            FrameLocationInches = rectInches;
        }

        public void Refresh()
        {
            RefreshCount++;
        }

        public void SetHandlesVisibility(bool showHandles)
        {
            HandlesVisible = showHandles;
        }

        /// <summary>
        /// Corners resize both ways, side centres one way; thumbs on the top or left side also
        /// move the frame, so its opposite edges stay put.
        /// </summary>
        public ThumbData FindThumb(EThumbLocation thumbLoc)
        {
            EThumbResizeType resizeType = EThumbResizeType.Multi;
            if (thumbLoc == EThumbLocation.LeftCenter || thumbLoc == EThumbLocation.RightCenter)
            {
                resizeType = EThumbResizeType.XOnly;
            }
            else if (thumbLoc == EThumbLocation.TopCenter || thumbLoc == EThumbLocation.BottomCenter)
            {
                resizeType = EThumbResizeType.YOnly;
            }

            bool movesFrame = thumbLoc == EThumbLocation.TopLeft || thumbLoc == EThumbLocation.TopCenter ||
                              thumbLoc == EThumbLocation.TopRight || thumbLoc == EThumbLocation.LeftCenter ||
                              thumbLoc == EThumbLocation.BottomLeft;
            return new ThumbData
            {
                Location = thumbLoc,
                ResizeType = resizeType,
                ResizeMode = movesFrame ? EResizeMode.SizeAndPosition : EResizeMode.SizeOnly
            };
        }

        public void Dispose()
        {
        }
    }
}
