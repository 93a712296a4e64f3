using System;

namespace DYMO.CrossPlatform.Services.Interfaces
{
    /// <summary>
    /// Commit or Dispose closes the transaction and keeps its changes.
    /// </summary>
    public interface ITransaction : IDisposable
    {
        void Commit();
    }
}
