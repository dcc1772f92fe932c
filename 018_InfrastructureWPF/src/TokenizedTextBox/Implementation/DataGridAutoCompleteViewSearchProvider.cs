/*
 * Shows token suggestions in a read-only DataGrid whose rows come from an asynchronous search
 * provider. SearchProviderFilter first empties the grid, then queries SearchProvider and marshals
 * each result onto the UI thread. There, AppliedFilteredData wraps the result in a view stored in
 * Tokens, which ItemsSource is bound to, and raises PropertyChanged and SearchProviderDataUpdated.
 * Bound columns are made to raise TargetUpdated, and each such update re-auto-sizes every column.
 * Enter or a double-click raises Selected, after which GetCurrentItems asks the provider to
 * resolve the current row through a callback.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace  Infrastructure.WPF.TokenizedTextBox.Implementation
{
    public class DataGridAutoCompleteViewSearchProvider : DataGrid, ITokenAutoCompleteView, INotifyPropertyChanged, ITokenAutoCompleteViewSearchProviderEnabled
    {
        public ITokenCollectionProvider SelectedTokenCollectionProvider { get; set; }

        public ICollectionView Tokens
        {
            get { return (CollectionView) GetValue(TokensProperty); }
            set { SetValue(TokensProperty, value); }
        }

        /// <summary>
        /// Defaults to null; the constructor binds ItemsSource to this property, so assigning a new
        /// view here repopulates the rows.
        /// </summary>
        public static readonly DependencyProperty TokensProperty =
            DependencyProperty.Register("Tokens", typeof (CollectionView), typeof (DataGridAutoCompleteViewSearchProvider),
                                        new PropertyMetadata(null));


        public ITokenSearchProvider SearchProvider
        {
            get { return (ITokenSearchProvider) GetValue(SearchProviderProperty); }
            set { SetValue(SearchProviderProperty, value); }
        }

        /// <summary>
        /// Has no default, so it must be set before SearchProviderFilter or GetCurrentItems runs,
        /// since both dereference it.
        /// </summary>
        public static readonly DependencyProperty SearchProviderProperty =
            DependencyProperty.Register("SearchProvider", typeof (ITokenSearchProvider),
                                        typeof (DataGridAutoCompleteViewSearchProvider));

        public event EventHandler<EventArgs> Selected;

        /// <summary>
        /// Copying the delegate to a local first means a handler removed between the null check and
        /// the call cannot cause a null invocation.
        /// </summary>
        public void OnSelected(EventArgs e)
        {
            var handler = Selected;
            if (handler != null) handler(this, e);
        }


        public event EventHandler<EventArgs> SearchProviderDataUpdated;

        public DataGridAutoCompleteViewSearchProvider()
        {
            BorderThickness   = new Thickness(0);
            AutoGenerateColumns = false;
            MinWidth = 100;
            IsReadOnly = true;
            CanUserAddRows = false;
            CanUserDeleteRows = false;
            // Keeps Tokens.CurrentItem following the selected row, which GetCurrentItems relies
            // on.
            IsSynchronizedWithCurrentItem = true;
            Columns.CollectionChanged += Columns_CollectionChanged;
            this.SetBinding(ItemsSourceProperty, new Binding("Tokens") { Source = this });
            MouseDoubleClick += ListBoxAutoCompleteViewMouseDoubleClick;
            Selected += DataGridAutoCompleteViewSearchProvider_Selected;
            TargetUpdated += OnTargetUpdated;
        }

        /// <summary>
        /// On any column addition, every bound column's Binding gets NotifyOnTargetUpdated, so
        /// TargetUpdated fires whenever a cell receives a value. Columns whose Binding is not a
        /// plain Binding are left alone.
        /// </summary>
        private void Columns_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                if (this.Columns?.Count > 0)
                {
                    foreach (var column in Columns)
                    {
                        if (column is DataGridBoundColumn)
                        {
                            var boundColumn = column as DataGridBoundColumn;
                            if (boundColumn.Binding is Binding)
                            {
                                var binding = boundColumn.Binding as Binding;
                                binding.NotifyOnTargetUpdated = true;

                            }
                        }

                    }
                }

            }
        }

        /// <summary>
        /// Each column is collapsed to zero width and layout is forced before switching back to
        /// Auto. This lets columns shrink to fit new content instead of keeping widths sized for
        /// earlier, wider results. It runs on every cell update.
        /// </summary>
        private void OnTargetUpdated(object sender, DataTransferEventArgs e)
        {
            foreach (var columnheader in Columns)
            {
                columnheader.Width = new DataGridLength(0.0);                
                this.UpdateLayout();
                columnheader.Width =  new System.Windows.Controls.DataGridLength(1.0, DataGridLengthUnitType.Auto);
            }


        }

        void DataGridAutoCompleteViewSearchProvider_Selected(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// DataGrid's own Enter handling moves to the next row. The cell and item are captured
        /// before base handling and restored afterwards, so Selected refers to the row the user
        /// pressed Enter on.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            var temp = CurrentCell;
            var selectedItem = SelectedItem;

            base.OnKeyDown(e);
            if (e.Key == Key.Return || e.Key == Key.Return)
            {
                CurrentCell = temp;
                SelectedItem = selectedItem;
                OnSelected(EventArgs.Empty);
            }
        }

        private void ListBoxAutoCompleteViewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            OnSelected(EventArgs.Empty);
        }

        void ListBoxAutoCompleteViewKeyUp(object sender, KeyEventArgs e)
        {
            var temp = CurrentCell;

            base.OnKeyDown(e);
            if (e.Key == Key.Return || e.Key == Key.Return)
            {
                CurrentCell = temp;
                SelectedCells.Clear();
                SelectedCells.Add(CurrentCell);
                OnSelected(EventArgs.Empty);
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            var handler = PropertyChanged;
            if (handler != null) handler(this, e);
        }


        /// <summary>
        /// Clearing first keeps stale suggestions off screen while the query runs.
        /// Dispatcher.Invoke makes AppliedFilteredData, which sets a dependency property, run on
        /// the UI thread whatever thread the provider calls back on.
        /// </summary>
        public void SearchProviderFilter(string searchString)
        {
            this.AppliedFilteredData(null);
            this.SearchProvider.QueryDataSourceAsync(searchString, o => this.Dispatcher.Invoke(new Action(() => this.AppliedFilteredData(o))));

        }

        /// <summary>
        /// Passing null yields a null view and an empty grid. Both events still fire, so listeners
        /// are told about the clear as well as the results.
        /// </summary>
        public void AppliedFilteredData(IEnumerable<object> filteredData)
        {

            this.Tokens = CollectionViewSource.GetDefaultView(filteredData);

            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs("Tokens"));
            if (SearchProviderDataUpdated != null)
            {
                this.SearchProviderDataUpdated(this, new EventArgs());
            }

        }

        /// <summary>
        /// Explicit interface members forwarding the layout sizes from FrameworkElement.
        /// </summary>
        double ITokenAutoCompleteView.ActualHeight
        {
            get { return this.ActualHeight; }
        }

        double ITokenAutoCompleteView.ActualWidth
        {
            get { return this.ActualWidth; }
        }

        /// <summary>
        /// Tokens must be non-null here, meaning data has been applied. The provider turns the
        /// current row into result items asynchronously and hands them to the callback.
        /// </summary>
        public void GetCurrentItems(Action<IEnumerable<object>> callback)
        {
            object currenItem = this.Tokens.CurrentItem;

            this.SearchProvider.SelectedItemAsync(currenItem, callback.Invoke);

            return;
        }
    }
}
