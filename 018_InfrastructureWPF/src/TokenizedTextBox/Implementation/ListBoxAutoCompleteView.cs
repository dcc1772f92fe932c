/*
 * Shows suggestions from a static source in a ListBox whose ItemsSource is bound to its own Tokens
 * view. Filter supplies the predicate used to narrow that view as text is typed. Releasing Enter
 * or double-clicking an item raises Selected, and GetCurrentItems then returns the current item
 * synchronously as a one-element collection.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace Infrastructure.WPF.TokenizedTextBox.Implementation
{
    public class ListBoxAutoCompleteView : ListBox, ITokenAutoCompleteView, INotifyPropertyChanged, ITokenAutoCompleteViewStaticSource
    {
       

        public ITokenCollectionProvider SelectedTokenCollectionProvider { get; set; }

        public ICollectionView Tokens
        {
            get { return (CollectionView) GetValue(TokensProperty); }
            set { SetValue(TokensProperty, value); }
        }

        public static readonly DependencyProperty TokensProperty =
            DependencyProperty.Register("Tokens", typeof (CollectionView), typeof (ListBoxAutoCompleteView),
                                        new PropertyMetadata(null));


        public event EventHandler<EventArgs> Selected;

        /// <summary>
        /// Matching is a case-insensitive prefix test that also rejects tokens already entered. For
        /// example, search "ap" and item "Apple" gives true, unless SelectedTokenCollectionProvider
        /// reports "Apple" as existing. Both o and SelectedTokenCollectionProvider must be
        /// non-null.
        /// </summary>
        public bool Filter(string searchString, object o)
        {
            return o.ToString().StartsWith(searchString, true, CultureInfo.CurrentCulture) && !SelectedTokenCollectionProvider.IsTokenAlreadyExist(o.ToString());
        }

        public void OnSelected(EventArgs e)
        {
            var handler = Selected;
            if (handler != null) handler(this, e);
        }

        public ListBoxAutoCompleteView()
        {
            BorderThickness = new Thickness(0);
            MinWidth = 100;
            // Makes Tokens.CurrentItem follow the selected item, which GetCurrentItems reads.
            IsSynchronizedWithCurrentItem = true;            
            this.SetBinding(ItemsControl.ItemsSourceProperty, new Binding("Tokens") { Source = this });
            PreviewKeyUp += ListBoxAutoCompleteViewKeyUp;
            MouseDoubleClick += ListBoxAutoCompleteViewMouseDoubleClick;
        }
        private void ListBoxAutoCompleteViewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            OnSelected(EventArgs.Empty);
        }
        /// <summary>
        /// Attached to PreviewKeyUp, so Enter is seen on release as the event tunnels through the
        /// ListBox before reaching the item under focus.
        /// </summary>
        void ListBoxAutoCompleteViewKeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
                OnSelected(EventArgs.Empty);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            var handler = PropertyChanged;
            if (handler != null) handler(this, e);
        }

        double ITokenAutoCompleteView.ActualHeight
        {
            get { return this.ActualHeight; }
        }

        double ITokenAutoCompleteView.ActualWidth
        {
            get { return this.ActualWidth; }
        }

        /// <summary>
        /// A non-string current item becomes null through the cast, so the callback always receives
        /// exactly one element, possibly null.
        /// </summary>
        public void GetCurrentItems(Action<System.Collections.Generic.IEnumerable<object>> callback)
        {
            callback(new ObservableCollection<string> { this.Tokens.CurrentItem as string });
        }
    }
}
