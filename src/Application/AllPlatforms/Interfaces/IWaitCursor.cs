/*
 * Declares the pair of calls that show and hide a wait cursor.
 */
namespace DYMO.Application.AllPlatforms.Interfaces
{
    public interface IWaitCursor
    {
        void ShowWaitCursor();

        void HiedeWaitCursor();
    }
}
