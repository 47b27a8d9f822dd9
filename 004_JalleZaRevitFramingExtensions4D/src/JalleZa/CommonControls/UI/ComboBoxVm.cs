using System.Collections.ObjectModel;

namespace JalleZa.CommonControls.UI
{
    /// <summary>
    /// View model of a combo box: the items it offers and the selected value.
    /// </summary>
    public class ComboBoxVm<T> : BindableBase
    {
        private ObservableCollection<DisplayModel.DisplayModel<T>> _availableItems;
        private T _currentItem;

        public ObservableCollection<DisplayModel.DisplayModel<T>> AvailableItems
        {
            get => _availableItems;
            set => SetProperty(ref _availableItems, value);
        }

        public virtual T CurrentItem
        {
            get => _currentItem;
            set => SetProperty(ref _currentItem, value);
        }
    }
}
