/*
 * Holds the zoom level as a plain settable value that starts at 1.
 */
using DYMO.CrossPlatform.Services.Interfaces;

namespace DYMO.CrossPlatform.Services.ServiceImplementations
{
    public class ZoomService : IZoomService
    {
        public ZoomService()
        {
            ZoomLevel = 1d;
        }

        public double ZoomLevel { get; set; }
    }
}
