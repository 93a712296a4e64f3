/*
 * Receives the label editor's view models as an ILabelEditControl: each Add call gives the view
 * model a console view and keeps it, each Remove or Clear drops it, and every call appends one
 * text line to Received. Program finds frames through FrameOf, and after each step it prints
 * Received and then empties it. ZIndexes is keyed by the same frame view models as Frames, so
 * removing a frame removes its entry from both.
 */
using System;
using System.Collections.Generic;
using DYMO.Controls.AllPlatforms.LabelEditing.Interfaces;
using DYMO.Controls.AllPlatforms.LabelEditing.ViewModels;

namespace LabelEditorExample
{
    /// <summary>
    /// The caller's part of the label editor: it gives every view model the editor hands it a
    /// small view, keeps what is shown, and notes each call in Received.
    /// </summary>
    public class ConsoleLabelEditControl : ILabelEditControl
    {
        /// <summary>
        /// The size of the view the label is zoomed to fit, in inches at zoom 1.
        /// </summary>
        public const double ViewWidthInches = 6d;
        public const double ViewHeightInches = 4d;

        public ConsoleLabelEditControl()
        {
            // All four stores exist from construction, so the Add and Remove calls never meet a
            // null list.
            Frames = new List<LabelObjectFrameViewModel>();
            ZIndexes = new Dictionary<LabelObjectFrameViewModel, int>();
            SnapLines = new List<SnapLineViewModel>();
            Received = new List<string>();
        }

        public LabelFrameViewModel LabelBounds { get; private set; }

        public PrintableAreaViewModel PrintableArea { get; private set; }

        public List<LabelObjectFrameViewModel> Frames { get; private set; }

        public Dictionary<LabelObjectFrameViewModel, int> ZIndexes { get; private set; }

        public List<SnapLineViewModel> SnapLines { get; private set; }

        public List<string> Received { get; private set; }

        /// <summary>
        /// List.Find returns null when no frame's object has this name, and returns the first match
        /// when names repeat.
        /// </summary>
        public LabelObjectFrameViewModel FrameOf(string labelObjectName)
        {
            return Frames.Find(f => f.LabelObject.Name == labelObjectName);
        }

        public void AddLabelBounds(LabelFrameViewModel vm)
        {
            vm.Renderer = new ConsoleLabelFrame();
            LabelBounds = vm;
            Received.Add("AddLabelBounds " + vm.Rect);
        }

        public void RemoveLabelBounds()
        {
            LabelBounds = null;
            Received.Add("RemoveLabelBounds");
        }

        public void AddPrintableArea(PrintableAreaViewModel vm)
        {
            vm.Renderer = new ConsoleLabelFrame();
            PrintableArea = vm;
            Received.Add("AddPrintableArea " + vm.Rect);
        }

        public void RemovePrintableArea()
        {
            PrintableArea = null;
            Received.Add("RemovePrintableArea");
        }

        public void AddLabelObject(LabelObjectFrameViewModel vm)
        {
            // The view starts at the object's stored rect as read at this moment; after that it
            // changes only through its own Move and Resize.
            vm.Renderer = new ConsoleLabelObjectFrame(vm.LabelObject.Layout.Rect);
            Frames.Add(vm);
            Received.Add("AddLabelObject " + vm.LabelObject.Name);
        }

        public void RemoveLabelObject(LabelObjectFrameViewModel vm)
        {
            Frames.Remove(vm);
            ZIndexes.Remove(vm);
            Received.Add("RemoveLabelObject " + vm.LabelObject.Name);
        }

        /// <summary>
        /// LabelBounds and PrintableArea are left as they are; only the frame, z-index and
        /// snap-line stores are emptied.
        /// </summary>
        public void Clear()
        {
            Frames.Clear();
            ZIndexes.Clear();
            SnapLines.Clear();
            Received.Add("Clear");
        }

        /// <summary>
        /// Taking the smaller ratio makes the whole bounds fit both ways: bounds 3 wide and 1.5
        /// high give min(6/3, 4/1.5) = min(2, 2.67) = 2. LabelBounds must have been added first.
        /// </summary>
        public double GetZoomToFitDelta()
        {
            return Math.Min(ViewWidthInches / LabelBounds.Rect.Size.Width, ViewHeightInches / LabelBounds.Rect.Size.Height);
        }

        public void UpdateZIndex(LabelObjectFrameViewModel vm, int zIndex)
        {
            // The indexer adds an entry for a new frame and overwrites the old index for a known
            // one.
            ZIndexes[vm] = zIndex;
            Received.Add("UpdateZIndex " + vm.LabelObject.Name + " " + zIndex);
        }

        public void AddSnapLine(SnapLineViewModel vm)
        {
            SnapLines.Add(vm);
            Received.Add("AddSnapLine " + vm.Payload.SnapDirection + " to " + vm.Payload.ResponderSnapLine);
        }

        public void RemoveSnapLine(SnapLineViewModel vm)
        {
            SnapLines.Remove(vm);
            Received.Add("RemoveSnapLine");
        }

        public void ClearAllSnapLines()
        {
            SnapLines.Clear();
            Received.Add("ClearAllSnapLines");
        }

        /// <summary>
        /// Disposing goes through Clear, so it also records a "Clear" line.
        /// </summary>
        public void Dispose()
        {
            Clear();
        }
    }
}
