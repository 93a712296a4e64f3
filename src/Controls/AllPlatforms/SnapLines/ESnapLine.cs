/*
 * Lists six snap lines: Left, CenterH and Right, then Top, CenterV and Bottom.
 */
namespace DYMO.Controls.AllPlatforms.SnapLines
{
    public enum ESnapLine
    {
        Left,
        CenterH,
        Right,
        Top,
        CenterV,
        Bottom,
    }
}
