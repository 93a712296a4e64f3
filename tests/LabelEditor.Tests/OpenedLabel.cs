/*
 * Builds a fixed-size label with given objects and opens it in the editor view model with the
 * example console renderer, as the test fixture for the rule tests. The constructor adds the
 * objects, makes the label the label service's current label, clears the selection, then gives the
 * editor the label and renderer. Static helpers build labels, resolve services, place objects and
 * compare rects. Instance helpers select an object and open a drag or resize on it, leaving the
 * test to call DoneChanging.
 */
using System;
using DYMO.Controls.AllPlatforms.LabelEditing;
using DYMO.Controls.AllPlatforms.LabelEditing.ViewModels;
using DYMO.CrossPlatform.Common;
using DYMO.CrossPlatform.Common.ServiceLocator;
using DYMO.CrossPlatform.Services.Interfaces;
using DYMO.LabelAPI;
using DYMO.LabelAPI.Interfaces;
using LabelEditorExample;
using Xunit;

namespace LabelEditor.Tests
{
    /// <summary>
    /// A 4 x 2 inch label, printable area (0.1, 0.1) 3.8 x 1.8, opened in the editor with the
    /// example's renderer, as the label service's current label with nothing selected.
    /// </summary>
    internal sealed class OpenedLabel : IDisposable
    {
        public OpenedLabel(BaseLayoutManager layoutManager, ELabelOrientation orientation, params ILabelObject[] labelObjects)
        {
            Label = NewLabel(layoutManager, orientation);
            foreach (ILabelObject labelObject in labelObjects)
            {
                // The objects go into the layout manager before the label is handed to the
                // services and the editor.
                Label.LayoutManager.LabelObjects.Add(labelObject);
            }

            Service<ILabelService>().CurrentLabel = Label;
            // An empty collection means nothing is selected when the editor opens.
            Service<ILabelObjectService>().CurrentLabelObjects = new EnumerableCollection<ILabelObject>();
            Renderer = new ConsoleLabelEditControl();
            Editor = new LabelEditControlViewModel();
            Editor.CurrentLabel = Label;
            Editor.Renderer = Renderer;
        }

        public Label Label { get; private set; }

        public LabelEditControlViewModel Editor { get; private set; }

        public ConsoleLabelEditControl Renderer { get; private set; }

        public static Label NewLabel(BaseLayoutManager layoutManager, ELabelOrientation orientation = ELabelOrientation.Landscape)
        {
            // These bounds give the printable area a right edge at 3.9 and a bottom at 1.9, the
            // limits the tests' clamped values come from.
            return new Label(new DYMOSize(4f, 2f), new DYMORect(new DYMOPoint(0.1f, 0.1f), new DYMOSize(3.8f, 1.8f)), orientation, layoutManager);
        }

        public static T Service<T>()
        {
            // Resolves the service through the locator and returns the resolved Value.
            return ServiceLocator.Instance.CreateServiceFromInterface<T>().Value;
        }

        public static T Place<T>(T labelObject, float x, float y, float width, float height) where T : ILabelObject
        {
            labelObject.Layout.Location = new DYMOPoint(x, y);
            labelObject.Layout.Size = new DYMOSize(width, height);
            // Every placed object gets the same 0.2 x 0.1 minimum size, which bounds how far a
            // thumb can shrink it.
            labelObject.Layout.MinSize = new DYMOSize(0.2f, 0.1f);
            return labelObject;
        }

        /// <summary>
        /// To a thousandth of an inch.
        /// </summary>
        public static void AssertRect(DYMORect actual, float x, float y, float width, float height)
        {
            Assert.Equal(x, actual.Left, 3);
            Assert.Equal(y, actual.Top, 3);
            Assert.Equal(width, actual.Size.Width, 3);
            Assert.Equal(height, actual.Size.Height, 3);
        }

        public LabelObjectFrameViewModel Frame(ILabelObject labelObject)
        {
            // Frames are looked up in the renderer by the object's Name.
            return Renderer.FrameOf(labelObject.Name);
        }

        public ConsoleLabelObjectFrame View(ILabelObject labelObject)
        {
            // The cast throws if the frame's renderer is not a console frame.
            return (ConsoleLabelObjectFrame)Frame(labelObject).Renderer;
        }

        public void Select(params ILabelObject[] labelObjects)
        {
            // Builds a fresh collection and replaces the current selection with it, so an empty
            // call clears the selection.
            EnumerableCollection<ILabelObject> selection = new EnumerableCollection<ILabelObject>();
            foreach (ILabelObject labelObject in labelObjects)
            {
                selection.Add(labelObject);
            }
            Service<ILabelObjectService>().CurrentLabelObjects = selection;
        }

        /// <summary>
        /// Selects the object alone and drags it by the offset, leaving the drag open.
        /// </summary>
        public void Drag(ILabelObject labelObject, float dx, float dy)
        {
            Select(labelObject);
            Editor.MoveRequest(new DYMOPoint(dx, dy), true);
        }

        /// <summary>
        /// Selects the object alone and resizes it with the thumb by the offset, leaving the
        /// resize open.
        /// </summary>
        public void Resize(ILabelObject labelObject, EThumbLocation thumb, float dx, float dy)
        {
            Select(labelObject);
            // The frame is put into the Resizing state with the thumb found at the given location
            // on its view before the resize request is made.
            Frame(labelObject).SetState(EFrameState.Resizing, false, View(labelObject).FindThumb(thumb));
            Editor.ResizeRequest(new DYMOPoint(dx, dy));
        }

        public void Dispose()
        {
            // Only the editor is disposed; the label service's current label and selection are
            // left as they are.
            Editor.Dispose();
        }
    }
}
