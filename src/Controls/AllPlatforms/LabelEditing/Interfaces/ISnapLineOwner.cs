/*
 * Declares a container that adds and removes snap line view models and clears them all.
 */
using DYMO.Controls.AllPlatforms.LabelEditing.ViewModels;

namespace DYMO.Controls.AllPlatforms.LabelEditing.Interfaces
{
    public interface ISnapLineOwner
    {
        void AddSnapLine(SnapLineViewModel vm);

        void RemoveSnapLine(SnapLineViewModel vm);

        void ClearAllSnapLines();
    }
}
