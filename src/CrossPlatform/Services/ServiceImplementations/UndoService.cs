using DYMO.CrossPlatform.Services.Interfaces;

namespace DYMO.CrossPlatform.Services.ServiceImplementations
{
    /// <summary>
    /// Changes are made on the label as they happen and nothing is undone, so a transaction
    /// holds no steps: closing it keeps what was done.
    /// </summary>
    public class UndoService : IUndoService
    {
        public ITransaction CreateTransaction()
        {
            return new Transaction();
        }
    }
}
