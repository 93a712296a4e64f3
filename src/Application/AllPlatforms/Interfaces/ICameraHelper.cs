/*
 * Declares camera access: listing devices, getting a view, starting or stopping a named device,
 * and getting a Base64 image.
 */
using System.Collections.Generic;

namespace DYMO.Application.AllPlatforms.Interfaces
{
    public interface ICameraHelper
    {
        IEnumerable<string> GetCameraDevices();
        object GetCameraView();
        void Start(string deviceName);
        void Stop();
        string GetBase64Image(string filePath = "");
    }
}
