/*
 * Lists three resize kinds: X only, Y only, and Multi.
 */
namespace DYMO.Controls.AllPlatforms.LabelEditing
{
    public enum EThumbResizeType
    {
        XOnly,
        YOnly,
        Multi
    }
}
