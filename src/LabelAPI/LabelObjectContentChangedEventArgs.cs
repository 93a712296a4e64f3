using System;

namespace DYMO.LabelAPI
{
    /// <summary>
    /// Raised by a label object whose content changed; the sender is the object.
    /// </summary>
    public class LabelObjectContentChangedEventArgs : EventArgs
    {
    }
}
