/*
 * Declares the rules an editor consults while a frame is dragged or resized. MoveRequest turns a
 * proposed rectangle into an allowed one, and ResizeRequest turns it into an allowed thumb offset.
 * MoveOnLabel and ResizeOnLabel apply a location to the label object itself, and the fit,
 * snap-line and permission members refine this. The three events ask the editor to recreate
 * frames, redraw them, or redraw the label shape.
 */
using DYMO.CrossPlatform.Common;
using DYMO.LabelAPI;
using DYMO.LabelAPI.Interfaces;
using System;

namespace DYMO.Controls.AllPlatforms.LabelEditing.Interfaces
{
    public interface ILayoutBehavior : IDisposable
    {
        void Initialize();

        DYMORect MoveRequest(DYMORect proposedLocation, ViewModels.LabelObjectFrameViewModel movingLOF, EnumerableCollection<ViewModels.LabelObjectFrameViewModel> LOFs);
        void MoveOnLabel(ILabelObject labelObject, DYMOPoint newLocationInches, EnumerableCollection<ViewModels.LabelObjectFrameViewModel> LOFs);

        DYMOPoint ResizeRequest(DYMORect proposedLocation, ThumbData thumbData);
        void ResizeOnLabel(ILabelObject labelObject, DYMORect newLocationInches);

        void FitLabelToContent();

        bool SupportsSnapLines { get; }

        bool CanObjectBeResized(ILabelObject labelObject);

        bool CanObjectBeMoved(ILabelObject labelObject);

        event EventHandler<RecreateEventArgs> RecreateMe;
        event EventHandler<RedrawEventArgs> RedrawMe;
        event EventHandler RedrawLabelShape;
    }
}
