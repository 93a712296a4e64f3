/*
 * Declares asynchronous correction of one address, or of several at once.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DYMO.Application.AllPlatforms.Interfaces
{
    public interface IAddressFixer
    {
        Task<string> CorrectAddress(string address);
        Task<IEnumerable<string>> CorrectAddresses(params string[] addresses);
    }
}
