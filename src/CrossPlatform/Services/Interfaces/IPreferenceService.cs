using DYMO.LabelAPI.Interfaces;

namespace DYMO.CrossPlatform.Services.Interfaces
{
    public interface IPreferenceService
    {
        /// <summary>
        /// A new object of the asked kind, as the user's preferences make it.
        /// </summary>
        T GetDefaultLabelObject<T>() where T : ILabelObject;
    }
}
