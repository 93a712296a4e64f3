using System;

namespace DYMO.LabelAPI.Interfaces
{
    /// <summary>
    /// Something on a label. Name is unique on its label.
    /// </summary>
    public interface ILabelObject
    {
        string Name { get; }

        ObjectLayout Layout { get; }

        event EventHandler<LabelObjectContentChangedEventArgs> ContentChanged;
    }
}
