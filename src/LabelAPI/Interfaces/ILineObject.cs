/*
 * A label object drawn as a line, running across or rotated.
 */
namespace DYMO.LabelAPI.Interfaces
{
    public interface ILineObject : ILabelObject
    {
        ELineType LineType { get; set; }
    }
}
