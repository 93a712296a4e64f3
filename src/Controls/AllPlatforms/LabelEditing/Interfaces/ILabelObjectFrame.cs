/*
 * Declares a disposable frame that moves by a delta in inches, resizes to a rectangle, refreshes,
 * shows or hides handles, finds thumbs, and has flags that allow moving and resizing.
 */
using DYMO.LabelAPI;
using System;

namespace DYMO.Controls.AllPlatforms.LabelEditing.Interfaces
{
    public interface ILabelObjectFrame : IDisposable
    {
        void Move(DYMOPoint deltaInches);
        void Resize(DYMORect rectInches);

        DYMORect FrameLocationInches { get; }

        void Refresh();

        void SetHandlesVisibility(bool showHandles);

        ThumbData FindThumb(EThumbLocation thumbLoc);

        bool SupportsResize { get; set; }
        bool SupportsMove { get; set; }
    }
}
