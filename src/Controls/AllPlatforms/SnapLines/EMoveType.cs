/*
 * Lists the two operation kinds for snap lines: move and resize.
 */
namespace DYMO.Controls.AllPlatforms.SnapLines
{
    public enum EMoveType
    {
        Move,
        Resize
    }
}
