using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace DYMO.CrossPlatform.Common.MVVM
{
    /// <summary>
    /// Raises PropertyChanged for the named property, or for the calling one when no name is
    /// given.
    /// </summary>
    public abstract class BaseViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
