using System.Collections.Generic;
using System.Collections.Specialized;

namespace DYMO.CrossPlatform.Common.Interfaces
{
    /// <summary>
    /// A list that raises CollectionChanged.
    /// </summary>
    public interface IEnumerableCollection<T> : IList<T>, INotifyCollectionChanged
    {
    }
}
