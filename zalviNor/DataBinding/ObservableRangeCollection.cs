using System.Collections.ObjectModel;

namespace zalviNor.DataBinding
{
    /// <summary>
    /// An observable collection, as the log window lists its messages.
    /// </summary>
    public class ObservableRangeCollection<T> : ObservableCollection<T>
    {
    }
}
