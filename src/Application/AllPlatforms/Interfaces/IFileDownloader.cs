/*
 * Declares an async download from a URI to a path that reports integer progress.
 */
using System;
using System.Threading.Tasks;

namespace DYMO.Application.AllPlatforms.Interfaces
{
    public interface IFileDownloader
    {
        Task DownloadFile(string sourceUri, string destPath, Action<int> progressCallback);
    }
}
