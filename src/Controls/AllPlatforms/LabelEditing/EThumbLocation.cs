/*
 * Names eight frame positions: the four corners and the midpoints of the four edges.
 */
namespace DYMO.Controls.AllPlatforms.LabelEditing
{
    public enum EThumbLocation
    {
        TopLeft,
        TopCenter,
        TopRight,
        BottomLeft,
        BottomCenter,
        BottomRight,
        LeftCenter,
        RightCenter
    };
}
