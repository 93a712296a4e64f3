namespace DYMO.CrossPlatform.Services.Interfaces
{
    /// <summary>
    /// Groups the changes made while a transaction is open into one step.
    /// </summary>
    public interface IUndoService
    {
        ITransaction CreateTransaction();
    }
}
