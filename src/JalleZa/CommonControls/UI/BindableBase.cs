using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace JalleZa.CommonControls.UI
{
    /// <summary>
    /// Base of the view models and settings a view binds to: raises PropertyChanged when a property
    /// takes a new value.
    /// </summary>
    public class BindableBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Stores the value and raises PropertyChanged; an equal value changes nothing and gives
        /// false.
        /// </summary>
        protected bool SetProperty<TF>(ref TF field, TF value, [CallerMemberName] string name = null)
        {
            if (EqualityComparer<TF>.Default.Equals(field, value))
            {
                return false;
            }

            field = value;
            OnPropertyChanged(name);
            return true;
        }

        protected void OnPropertyChanged([CallerMemberName] string name = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
