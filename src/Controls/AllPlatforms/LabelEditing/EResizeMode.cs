/*
 * Lists two resize modes: changing the size alone, or the size and the position.
 */
namespace DYMO.Controls.AllPlatforms.LabelEditing
{
    public enum EResizeMode
    {
        SizeOnly,
        SizeAndPosition
    }
}
