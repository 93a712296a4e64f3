/*
 * Converts between barcode data and editable label text. The forward path clones the barcode's
 * DataString and starts from the default text object. It clears that object's text, then appends
 * one span per part to the last line in 12-point black Arial, turning column mappings into mapping
 * spans. The reverse path walks every span of formatted text and builds a MultiDataString, turning
 * mapping spans back into mappings and other spans into literal strings.
 */
using System;
using DYMO.CrossPlatform.Common.ServiceLocator;
using DYMO.CrossPlatform.Services.Interfaces;
using DYMO.LabelAPI;
using DYMO.LabelAPI.Interfaces;

namespace DYMO.Application.AllPlatforms.Helpers
{
    public static class BarcodeToTextHelper
    {
        public static ITextObject CreateTextObjectFromBarcode(IBarcodeObject barcodeObj)
        {
            return CreateTextObjectFromDataString(barcodeObj.Data);
        }

        public static ITextObject CreateTextObjectFromDataString(DataString dataString)
        {
            // Starting from the preference default keeps that object's other settings, while the
            // fit mode and text are overwritten below.
            var textObj = ServiceLocator.Instance.CreateServiceFromInterface<IPreferenceService>().Value.GetDefaultLabelObject<ITextObject>();

            textObj.FitMode = ETextFitMode.ScaleToFit;
            FontInfo fi = new FontInfo("Arial", 12f, Brushes.Black);
            // If the clone is not a DataString, the cast yields null and the result holds only the
            // empty text set next.
            DataString ds = dataString.Clone() as DataString;

            textObj.FormattedText.SetString(String.Empty, fi);

            if (ds is MultiDataString)
            {
                foreach (DataString item in (ds as MultiDataString).Items)
                {
                    if (item is MappableDataString)
                    {
                        var mds = item as MappableDataString;
                        DataMappingTextSpan dmts = new DataMappingTextSpan(mds.ColumnName, fi.Clone() as FontInfo, ETextFitMode.ScaleToFit);
                        dmts.Text = mds.Text;
                        textObj.FormattedText.AddTextSpanToLastLine(dmts);
                    }
                    else
                    {
                        textObj.FormattedText.AddTextSpanToLastLine(new TextSpan(item.Text, fi.Clone() as FontInfo, ETextFitMode.ScaleToFit));
                    }
                }
            }
            else if (ds != null)
            {
                textObj.FormattedText.AddTextSpanToLastLine(new TextSpan(ds.Text, fi.Clone() as FontInfo, ETextFitMode.ScaleToFit));
            }

            return textObj;
        }

        public static DataString DataStringFromFormattedText(DYMOFormattedText ft)
        {
            var newDs = new MultiDataString();

            // Line breaks are not kept, because spans from all lines end up in one flat list of
            // items.
            foreach (var item in ft.AllTextSpans)
            {
                if (item is DataMappingTextSpan)
                {
                    newDs.AddMapping((item as DataMappingTextSpan).ColumnName);
                }
                else
                {
                    newDs.Items.Add(new DataString(item.Text));
                }
            }

            return newDs;
        }
    }
}
