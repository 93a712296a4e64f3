/*
 * Declares a disposable editing surface that adds and removes view models for the label bounds,
 * the printable area and the object frames, and snap lines through ISnapLineOwner. It also clears
 * everything, reports a zoom-to-fit delta, and sets a frame's z-index.
 */
using DYMO.Controls.AllPlatforms.LabelEditing.ViewModels;
using System;

namespace DYMO.Controls.AllPlatforms.LabelEditing.Interfaces
{
    public interface ILabelEditControl : IDisposable, ISnapLineOwner
    {
        // Bounds
        void RemoveLabelBounds();
        void AddLabelBounds(LabelFrameViewModel vm);

        // Printable Area
        void RemovePrintableArea();
        void AddPrintableArea(PrintableAreaViewModel vm);


        // LabelObjectFrames
        void RemoveLabelObject(LabelObjectFrameViewModel vm);
        void AddLabelObject(LabelObjectFrameViewModel vm);

        void Clear();

        double GetZoomToFitDelta();

        // Z - Index modification
        void UpdateZIndex(LabelObjectFrameViewModel vm, int zIndex);
    }
}
