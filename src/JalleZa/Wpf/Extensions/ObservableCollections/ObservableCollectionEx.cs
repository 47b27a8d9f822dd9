using System.Collections.ObjectModel;

namespace JalleZa.Wpf.Extensions.ObservableCollections
{
    /// <summary>
    /// The collection the suite's views bind to; it raises the collection change notifications.
    /// </summary>
    public class ObservableCollectionEx<T> : ObservableCollection<T>
    {
    }
}
