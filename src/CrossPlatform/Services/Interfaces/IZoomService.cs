/*
 * A settable zoom level; ZoomService starts it at 1.
 */
namespace DYMO.CrossPlatform.Services.Interfaces
{
    public interface IZoomService
    {
        double ZoomLevel { get; set; }
    }
}
