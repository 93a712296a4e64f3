/*
 * Lists a frame's four states: inactive, active, moving, and resizing.
 */
namespace DYMO.Controls.AllPlatforms.LabelEditing.ViewModels
{
    public enum EFrameState
    {
        Inactive,
        Active,
        Moving,
        Resizing,
    }
}
