using System.ComponentModel;

namespace Ixbenia.ViewModel
{
    /// <summary>
    /// Base of the view models: raises PropertyChanged by property name.
    /// </summary>
    public abstract class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
