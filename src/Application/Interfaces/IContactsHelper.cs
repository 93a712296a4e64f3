/*
 * Declares a contact source that reports its provider kind and icon URL and returns an access
 * token. GetContacts takes a token string, such as the one GetAccessToken returns.
 */
using DYMO.CrossPlatform.Common;
using DYMO.LabelAPI;
using System.Threading.Tasks;

namespace DYMO.Application.Interfaces
{
    public enum EContactProvider
    {
        Google,
        Outlook
    }

    public interface IContactsHelper
    {
        EContactProvider ContactProvider { get; }
        string ContactProviderIconURL { get; }
        Task<string> GetAccessToken();
        Task<EnumerableCollection<DYMOContact>> GetContacts(string accessToken);
    }
}
