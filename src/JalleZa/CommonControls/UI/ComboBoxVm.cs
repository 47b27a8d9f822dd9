using System.Collections.ObjectModel;

namespace JalleZa.CommonControls.UI
{
    /// <summary>
    /// View model of a combo box: the items it offers and the selected value.
    /// </summary>
    public class ComboBoxVm<T> : BindableBase
    {
        public ObservableCollection<DisplayModel.DisplayModel<T>> AvailableItems { get; set; }

        public virtual T CurrentItem { get; set; }
    }
}
