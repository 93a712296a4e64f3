/*
 * Builds a 3 by 1.5 inch landscape label with a text, a barcode and a line, hands it to the label
 * service and to a LabelEditControlViewModel wired to a ConsoleLabelEditControl, then drives the
 * editor one step at a time. Selection goes through the shared ILabelObjectService and zoom to fit
 * goes through a published event, not through calls on the editor. After each step Print shows the
 * renderer's calls and each object's stored rect beside its frame, then clears the calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DYMO.Application.AllPlatforms.Helpers;
using DYMO.Controls.AllPlatforms.LabelEditing;
using DYMO.Controls.AllPlatforms.LabelEditing.ViewModels;
using DYMO.CrossPlatform.Common;
using DYMO.CrossPlatform.Common.ServiceLocator;
using DYMO.CrossPlatform.Services.Events;
using DYMO.CrossPlatform.Services.Interfaces;
using DYMO.LabelAPI;
using DYMO.LabelAPI.Interfaces;

namespace LabelEditorExample
{
    /// <summary>
    /// Opens a fixed-size label in the editor and walks through select, move with snapping,
    /// resize, delete, zoom to fit and barcode to text, printing what the renderer received.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            // The printable area sits 0.1 inch in from each edge: 0.1 + 2.8 + 0.1 = 3 wide and 0.1
            // + 1.3 + 0.1 = 1.5 high.
            Label label = new Label(new DYMOSize(3f, 1.5f), new DYMORect(new DYMOPoint(0.1f, 0.1f), new DYMOSize(2.8f, 1.3f)),
                                    ELabelOrientation.Landscape, new DynamicLayoutManager());
            TextObject text = new TextObject("Text");
            text.Layout.Location = new DYMOPoint(0.2f, 0.2f);
            text.Layout.Size = new DYMOSize(1f, 0.4f);
            text.Layout.MinSize = new DYMOSize(0.2f, 0.1f);
            BarcodeObject barcode = new BarcodeObject("Barcode");
            barcode.Layout.Location = new DYMOPoint(1.6f, 0.2f);
            barcode.Layout.Size = new DYMOSize(1.2f, 0.6f);
            // The barcode's data is the literal "SKU-" followed by a mapping to the column
            // "Number"; the last step shows what the text conversion makes of it.
            MultiDataString data = new MultiDataString();
            data.Items.Add(new DataString("SKU-"));
            data.AddMapping("Number");
            barcode.Data = data;
            LineObject line = new LineObject("Line");
            line.Layout.Location = new DYMOPoint(0.2f, 1.1f);
            line.Layout.Size = new DYMOSize(2.5f, 0.05f);
            label.LayoutManager.LabelObjects.Add(text);
            label.LayoutManager.LabelObjects.Add(barcode);
            label.LayoutManager.LabelObjects.Add(line);

            // The locator hands out one shared instance per interface, so the label set here is
            // the one every later user of ILabelService reads.
            ServiceLocator.Instance.CreateServiceFromInterface<ILabelService>().Value.CurrentLabel = label;
            IDYMOEventService events = ServiceLocator.Instance.CreateServiceFromInterface<IDYMOEventService>().Value;
            ILabelObjectService selection = ServiceLocator.Instance.CreateServiceFromInterface<ILabelObjectService>().Value;

            ConsoleLabelEditControl renderer = new ConsoleLabelEditControl();
            using (LabelEditControlViewModel editor = new LabelEditControlViewModel())
            {
                editor.CurrentLabel = label;
                editor.Renderer = renderer;
                Print("Open the label", renderer, label);

                // Assigning a new collection publishes CurrentLabelObjectsChangedEvent; changing
                // the items of the old collection would not.
                selection.CurrentLabelObjects = new EnumerableCollection<ILabelObject> { text };
                Print("Select the text", renderer, label);

                // The text's right edge ends 0.02 inch short of the barcode's left edge.
                editor.MoveRequest(new DYMOPoint(0.38f, 0f), true);
                editor.DoneChanging();
                Print("Move the text next to the barcode", renderer, label);

                LabelObjectFrameViewModel textFrame = renderer.FrameOf("Text");
                // The bottom-right thumb resizes both ways and, per FindThumb, changes size only,
                // so the text's top-left corner stays where it is.
                textFrame.SetState(EFrameState.Resizing, false, textFrame.Renderer.FindThumb(EThumbLocation.BottomRight));
                // Adding 0.18 inch to the text's 0.4 height gives 0.58, which puts its centre at
                // 0.2 + 0.29 = 0.49 inch, 0.01 from the barcode's centre at 0.2 + 0.3 = 0.5.
                editor.ResizeRequest(new DYMOPoint(0f, 0.18f));
                editor.DoneChanging();
                Print("Resize the text: its centre snaps to the barcode's", renderer, label);

                // The selection is replaced, not extended, so only the line is selected when the
                // delete runs.
                selection.CurrentLabelObjects = new EnumerableCollection<ILabelObject> { line };
                editor.DeleteSelectedObjects();
                Print("Delete the line", renderer, label);

                events.GetEvent<ZoomToFitEvent>().Publish(null);
                // This reads the shared zoom service's level after the event; ZoomService starts
                // it at 1.
                Print("Zoom to fit: zoom level " + ServiceLocator.Instance.CreateServiceFromInterface<IZoomService>().Value.ZoomLevel, renderer, label);

                ITextObject converted = BarcodeToTextHelper.CreateTextObjectFromBarcode(barcode);
                Console.WriteLine("== Barcode to text: " + converted.FitMode + ", spans: " +
                                  string.Join(", ", converted.FormattedText.AllTextSpans.Select(Describe)));
            }
        }

        private static string Describe(TextSpan span)
        {
            DataMappingTextSpan mapped = span as DataMappingTextSpan;
            return mapped != null ? "column " + mapped.ColumnName : "\"" + span.Text + "\"";
        }

        private static void Print(string step, ConsoleLabelEditControl renderer, Label label)
        {
            Console.WriteLine("== " + step);
            Console.WriteLine("   renderer received: " + string.Join("; ", Collapse(renderer.Received)));
            // Clearing after printing keeps each step's list to the calls that step caused.
            renderer.Received.Clear();
            Console.WriteLine("   label " + label.LabelSize.Width + " x " + label.LabelSize.Height + ", printable area " + label.LayoutBounds);
            foreach (ILabelObject labelObject in label.LayoutManager.LabelObjects)
            {
                // Frames are matched by name, so every listed object needs a frame of the same
                // name in the renderer.
                LabelObjectFrameViewModel frame = renderer.FrameOf(labelObject.Name);
                Console.WriteLine("   " + labelObject.Name + ": stored " + labelObject.Layout.Rect + ", frame " + frame.FrameLocationInches +
                                  ", " + frame.State);
            }
        }

        /// <summary>
        /// Runs of the same call are shown once with their count.
        /// </summary>
        private static IEnumerable<string> Collapse(List<string> calls)
        {
            // i advances by whole runs, so each call is printed once: ["Clear", "Clear",
            // "AddLabelObject Text"] gives "Clear x2" and "AddLabelObject Text". Equal calls with
            // another call between them stay separate.
            for (int i = 0; i < calls.Count;)
            {
                int run = 1;
                while (i + run < calls.Count && calls[i + run] == calls[i])
                {
                    run++;
                }
                yield return run > 1 ? calls[i] + " x" + run : calls[i];
                i += run;
            }
        }
    }
}
