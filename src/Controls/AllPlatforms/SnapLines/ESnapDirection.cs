/*
 * Lists the two axes, X and Y, that snapping can act along.
 */
namespace DYMO.Controls.AllPlatforms.SnapLines
{
    public enum ESnapDirection
    {
        X,
        Y
    }
}
