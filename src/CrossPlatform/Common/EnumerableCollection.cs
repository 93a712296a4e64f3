using System.Collections.ObjectModel;
using DYMO.CrossPlatform.Common.Interfaces;

namespace DYMO.CrossPlatform.Common
{
    /// <summary>
    /// A list that raises CollectionChanged; Clear raises a Reset.
    /// </summary>
    public class EnumerableCollection<T> : ObservableCollection<T>, IEnumerableCollection<T>
    {
    }
}
