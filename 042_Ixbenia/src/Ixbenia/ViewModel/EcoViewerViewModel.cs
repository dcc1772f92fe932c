using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace Ixbenia.ViewModel
{
    /// <summary>
    /// The prescriptions and claims shown by EcoViewer. ItemSelected is raised when one of the
    /// items becomes Selected, so the view can bring it into view.
    /// </summary>
    public class EcoViewerViewModel : ViewModelBase
    {
        public ObservableCollection<EcoItemViewModel> Items { get; } = new ObservableCollection<EcoItemViewModel>();

        public event EventHandler<EcoItemViewModel> ItemSelected;

        public EcoViewerViewModel()
        {
            Items.CollectionChanged += Items_CollectionChanged;
        }

        private void Items_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null)
            {
                foreach (EcoItemViewModel item in e.OldItems)
                {
                    item.PropertyChanged -= Item_PropertyChanged;
                }
            }

            if (e.NewItems != null)
            {
                foreach (EcoItemViewModel item in e.NewItems)
                {
                    item.PropertyChanged += Item_PropertyChanged;
                }
            }
        }

        private void Item_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Selected" && sender is EcoItemViewModel item && item.Selected)
            {
                ItemSelected?.Invoke(this, item);
            }
        }
    }
}
