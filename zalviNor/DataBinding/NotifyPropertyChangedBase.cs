using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace zalviNor.DataBinding
{
    /// <summary>
    /// Base of the view models: raises PropertyChanged for a property, by default the calling one.
    /// </summary>
    public abstract class NotifyPropertyChangedBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void NotifyPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
