/*
 * Base class for frame view models, requiring each one to report its frame rectangle in inches.
 */
using DYMO.CrossPlatform.Common.MVVM;
using DYMO.LabelAPI;

namespace DYMO.Controls.AllPlatforms.LabelEditing.ViewModels
{
    public abstract class LabelEntityViewModel : BaseViewModel
    {
        public abstract DYMORect FrameLocationInches { get; }
    }
}
