using System;

namespace DYMO.LabelAPI.Interfaces
{
    /// <summary>
    /// A label: its size, its printable area (LayoutBounds) and the manager that lays out its
    /// objects. LabelChanged reports each change of its objects or of its length.
    /// </summary>
    public interface ILabel<TLayoutManager>
    {
        event EventHandler<LabelChangedEventArgs> LabelChanged;

        TLayoutManager LayoutManager { get; }

        DYMORect LayoutBounds { get; }

        DYMOSize LabelSize { get; }

        ELabelOrientation Orientation { get; }

        LabelInfo LabelInfo { get; }
    }
}
