/*
 * Holds Google client ID and secret constants next to an interface that returns an access token
 * for the given scopes.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DYMO.Application.Interfaces
{
    public static class GoogleAuthConstants
    {
        public const string GOOG_AUTH_ID = "YOUR_GOOGLE_CLIENT_ID";
        public const string GOOG_AUTH_SECRET = "YOUR_GOOGLE_CLIENT_SECRET";
    }

    public interface IGoogleAuth
    {
        Task<string> GetAccessToken(IEnumerable<string> authScopes);
    }
}
