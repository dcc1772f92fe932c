using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Data;

namespace Infrastructure.WPF.Collections
{
    /// <summary>
    /// CollectionViewSource whose view is refreshed when an item of the source changes one of its
    /// properties, so sorting, grouping and filtering follow edits made on the items.
    /// </summary>
    public class AutoRefreshCollectionViewSource : CollectionViewSource
    {
        protected override void OnSourceChanged(object oldSource, object newSource)
        {
            if (oldSource != null)
                UnsubscribeSource(oldSource);

            if (newSource != null)
                SubscribeSource(newSource);

            base.OnSourceChanged(oldSource, newSource);
        }

        #region Private Methods

        private void SubscribeSource(object source)
        {
            if (source is INotifyCollectionChanged notifyCollectionChanged)
                notifyCollectionChanged.CollectionChanged += OnSourceCollectionChanged;

            if (source is IEnumerable items)
                SubscribeItems(items);
        }

        private void UnsubscribeSource(object source)
        {
            if (source is INotifyCollectionChanged notifyCollectionChanged)
                notifyCollectionChanged.CollectionChanged -= OnSourceCollectionChanged;

            if (source is IEnumerable items)
                UnsubscribeItems(items);
        }

        private void SubscribeItems(IEnumerable items)
        {
            foreach (var item in items)
            {
                if (item is INotifyPropertyChanged notifyPropertyChanged)
                {
                    // Removed first, so an item is never listened to twice after a reset.
                    notifyPropertyChanged.PropertyChanged -= OnItemPropertyChanged;
                    notifyPropertyChanged.PropertyChanged += OnItemPropertyChanged;
                }
            }
        }

        private void UnsubscribeItems(IEnumerable items)
        {
            foreach (var item in items)
            {
                if (item is INotifyPropertyChanged notifyPropertyChanged)
                    notifyPropertyChanged.PropertyChanged -= OnItemPropertyChanged;
            }
        }

        private void OnSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null)
                UnsubscribeItems(e.OldItems);

            if (e.NewItems != null)
                SubscribeItems(e.NewItems);

            // A reset gives no old items: the items still in the source are listened to again.
            if (e.Action == NotifyCollectionChangedAction.Reset && sender is IEnumerable items)
                SubscribeItems(items);
        }

        private void OnItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var view = View;
            if (view == null)
                return;

            // A view cannot be refreshed while an item is being added or edited through it.
            if (view is IEditableCollectionView editableView && (editableView.IsAddingNew || editableView.IsEditingItem))
                return;

            view.Refresh();
        }

        #endregion
    }
}
