/*
 * Declares an async call that returns an access token for the given scopes.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DYMO.Application.AllPlatforms.Interfaces
{
    public interface IOutlookAuth
    {
        Task<string> GetAccessToken(IEnumerable<string> authScopes);
    }
}
