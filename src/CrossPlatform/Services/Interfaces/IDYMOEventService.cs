namespace DYMO.CrossPlatform.Services.Interfaces
{
    /// <summary>
    /// The application's events, one shared instance of each event type.
    /// </summary>
    public interface IDYMOEventService
    {
        TEvent GetEvent<TEvent>() where TEvent : new();
    }
}
