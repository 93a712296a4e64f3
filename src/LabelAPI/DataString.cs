using System;

namespace DYMO.LabelAPI
{
    /// <summary>
    /// The data of a barcode or text: plain text here; subclasses map it or split it in parts.
    /// </summary>
    public class DataString : ICloneable
    {
        public DataString(string text)
        {
            Text = text;
        }

        public string Text { get; set; }

        /// <summary>
        /// The clone keeps the runtime type.
        /// </summary>
        public virtual object Clone()
        {
            return MemberwiseClone();
        }
    }
}
