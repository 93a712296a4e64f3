using DYMO.CrossPlatform.Services.Interfaces;

namespace DYMO.CrossPlatform.Services.ServiceImplementations
{
    /// <summary>
    /// Its changes are already on the label; Commit and Dispose both close it and keep them.
    /// </summary>
    public class Transaction : ITransaction
    {
        public void Commit()
        {
        }

        public void Dispose()
        {
        }
    }
}
