using System;
using DYMO.LabelAPI.Interfaces;

namespace DYMO.LabelAPI
{
    /// <summary>
    /// LabelObject is the object concerned, or null for a change of the whole label.
    /// </summary>
    public class LabelChangedEventArgs : EventArgs
    {
        public LabelChangedEventArgs(ELabelChangeType change, ILabelObject labelObject)
        {
            Change = change;
            LabelObject = labelObject;
        }

        public ELabelChangeType Change { get; private set; }

        public ILabelObject LabelObject { get; private set; }
    }
}
