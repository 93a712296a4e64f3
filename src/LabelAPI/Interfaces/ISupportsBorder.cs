/*
 * How an object's border is drawn: brush, thickness, visibility and dash pattern.
 */
namespace DYMO.LabelAPI.Interfaces
{
    public interface ISupportsBorder
    {
        IDYMOBrush BorderColor { get; }

        float BorderThickness { get; }

        bool ShowBorder { get; }

        EDashPattern BorderStyle { get; }
    }
}
