/*
 * Shows automatic dispenser transactions in a list and their compliance pack outputs in a DataGrid
 * whose trailing columns are built at run time, one per time span. When the DataContext changes,
 * the view hands its column and selection methods to the view model as delegates. The view model
 * then decides when time span columns are cleared, added or counted, and which list item gets
 * selected. When a row's details load, the view builds a nested grid that mirrors those dynamic
 * columns before asking the view model to load that row's data.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Module.Transaction.ViewModels;

namespace Pharmacy.Presentation.Module.Transaction.Views
{
    /// <summary>
    /// Logique d'interaction pour AutomaticDispensersTransactionsView.xaml
    /// </summary>
    public partial class AutomaticDispensersTransactionsView : UserControl
    {
        /// <summary>
        /// Property path into the bound row's Columns indexer, so each dynamic cell binds to one
        /// slot; for example, index 2 gives "Columns[2]".
        /// </summary>
        private const string ColumnBinding = "Columns[{0}]";
        /// <summary>
        /// Number of columns declared in XAML. ClearTimeSpanColumns keeps these, and every column
        /// at or past this position is treated as a time span column.
        /// </summary>
        private readonly int _staticColumnsCount;

        private AutomaticDispenserTransactionViewModel ViewModel
        {
            get
            {
                // Null when the DataContext is not of this view model type, which the data context
                // handler checks before wiring anything.
                return this.DataContext as AutomaticDispenserTransactionViewModel;
            }
        }

        /// <summary>
        /// Initializes a new instance of <see cref="AutomaticDispensersTransactionsView"/>.
        /// </summary>
        public AutomaticDispensersTransactionsView()
        {
            InitializeComponent();
            // Must run after InitializeComponent, since the grid and its XAML columns only exist
            // from then on.
            _staticColumnsCount = this.GetColumnCount();
        }

        /// <summary>
        /// Gets the number of columns of the DataGrid
        /// </summary>
        private int GetColumnCount()
        {
            return OutputCompliancePacksDataGrid.Columns.Count;
        }

        /// <summary>
        /// Clear the time span columns of the DataGrid
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "New standard view.")]
        private void ClearTimeSpanColumns()
        {
            // Walks from the last column down to the first dynamic one, so removals never shift
            // indices still to be visited; with 3 static and 6 total columns it removes positions
            // 5, 4 and then 3.
            for (var i = OutputCompliancePacksDataGrid.Columns.Count - 1; i > _staticColumnsCount - 1; i--)
            {
                OutputCompliancePacksDataGrid.Columns.RemoveAt(i);
            }
        }

        /// <summary>
        /// Add a time span column to the DataGrid
        /// </summary>
        /// <param name="ts">Time span</param>
        /// <param name="index">Column index</param>
        private void AddTimeSpanColumn(TimeSpan ts, int index)
        {
            var textBlockFactory = new FrameworkElementFactory(typeof(TextBlock));
            // The index selects the slot in the row's Columns collection, not the column's
            // position in the grid.
            var binding = new Binding(string.Format(ColumnBinding, index));
            textBlockFactory.SetBinding(TextBlock.TextProperty, binding);
            textBlockFactory.SetValue(HorizontalAlignmentProperty, HorizontalAlignment.Center);
            textBlockFactory.SetValue(VerticalAlignmentProperty, VerticalAlignment.Center);

            // FindResource throws if "columnHeaderTemplate" cannot be found from the grid, so that
            // style must stay reachable from it.
            var column = new DataGridTemplateColumn
                {
                    Header = GetFormattedTimeSpan(ts),
                    HeaderStyle = (Style)OutputCompliancePacksDataGrid.FindResource("columnHeaderTemplate"),
                    CellTemplate = new DataTemplate
                                       {
                                           VisualTree = textBlockFactory
                                       }
                };

            OutputCompliancePacksDataGrid.Columns.Add(column);
        }

        /// <summary>
        /// Get the formatted time span to be display in the DataGrid
        /// </summary>
        /// <param name="ts">Time span</param>
        /// <returns>Time span to be display</returns>
        private static string GetFormattedTimeSpan(TimeSpan ts)
        {
            const string FrenchCulture = "fr-CA";

            // Only the exact culture name fr-CA gets the 24-hour form: 13:05 shows as "13:05"
            // there, and as "1:05 PM" with en-US as the current culture.
            if (Thread.CurrentThread.CurrentUICulture.Name == FrenchCulture)
            {
                return string.Format("{0:D2}:{1:D2}", ts.Hours, ts.Minutes);
            }

            // Adding the span to the default DateTime, which is midnight, lets the culture's
            // 12-hour clock format apply; whole days in the span do not show, just as Hours
            // ignores them in the other branch.
            return (new DateTime()).Add(ts).ToString("h:mm tt");
        }

        /// <summary>
        /// Fired when the row details of the DataGrid are loading
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event argument</param>
        private void OnLoadingRowDetails(object sender, DataGridRowDetailsEventArgs e)
        {
            // The details template must produce a DataGrid and the row must hold a
            // ProductOutputCompliancePack; otherwise the details are left untouched.
            var dataGrid = e.DetailsElement as DataGrid;
            if (dataGrid == null)
            {
                return;
            }

            var lineItemList = e.Row.Item as ProductOutputCompliancePack;
            if (lineItemList == null)
            {
                return;
            }

            if (!this.ViewModel.CanLoadRowDetails(lineItemList))
            {
                // Hides the details when the view model refuses this pack, so no empty nested grid
                // is shown.
                e.Row.DetailsVisibility = Visibility.Collapsed;
                return;
            }

            //Count All columns.
            var columnNumber = 0;
            // Copies each dynamic header into the nested grid with binding indices starting at 1;
            // with 3 static columns, the grid column at position 3 binds Columns[1] and the one at
            // position 4 binds Columns[2].
            foreach (DataGridColumn column in OutputCompliancePacksDataGrid.Columns)
            {
                //If column is after the static number of columns
                if (columnNumber > _staticColumnsCount - 1)
                {
                    dataGrid.Columns.Add(this.GetDetailsColumn(column.Header, columnNumber - (_staticColumnsCount - 1)));
                }

                columnNumber++;
            }

            // The pack's details are loaded only once the nested grid's columns are in place.
            this.ViewModel.LoadRowDetails(lineItemList);
        }

        /// <summary>
        /// Gets a column of the details DataGrid
        /// </summary>
        /// <param name="header">Header of the column</param>
        /// <param name="index">Index of the column</param>
        /// <returns>The details column</returns>
        private DataGridTemplateColumn GetDetailsColumn(object header, int index)
        {
            var textBlockFactory = new FrameworkElementFactory(typeof(TextBlock));
            var binding = new Binding(string.Format(ColumnBinding, index));
            textBlockFactory.SetBinding(TextBlock.TextProperty, binding);
            textBlockFactory.SetValue(HorizontalAlignmentProperty, HorizontalAlignment.Center);
            textBlockFactory.SetValue(VerticalAlignmentProperty, VerticalAlignment.Center);

            // Same cell setup as AddTimeSpanColumn, but without the header style, and the column
            // is returned to the caller instead of being added to the main grid.
            return new DataGridTemplateColumn
            {
                Header = header,
                CellTemplate = new DataTemplate
                {
                    VisualTree = textBlockFactory
                }
            };
        }

        private void PatientCompliancePackOutputsDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (this.ViewModel == null)
            {
                return;
            }

            // Each delegate is wired only while it is null, so repeated DataContext changes on the
            // same view model do not attach the view's methods twice.
            if (this.ViewModel.ClearTimeSpanColumns == null)
            {
                this.ViewModel.ClearTimeSpanColumns += ClearTimeSpanColumns;
            }

            if (this.ViewModel.AddTimeSpanColumn == null)
            {
                this.ViewModel.AddTimeSpanColumn += AddTimeSpanColumn;
            }

            if (this.ViewModel.GetColumnCount == null)
            {
                // Lets the view model read the current grid column count, static columns included.
                this.ViewModel.GetColumnCount += GetColumnCount;
            }

            if (this.ViewModel.TrySelectFirstItem == null)
            {
                this.ViewModel.TrySelectFirstItem += TrySelectFirstItem;
            }

            if (this.ViewModel.TrySelectFirstItemOfGrouping == null)
            {
                this.ViewModel.TrySelectFirstItemOfGrouping += TrySelectFirstItemOfGrouping;
            }
        }

        private void TrySelectFirstItem()
        {
            if (!AutomaticDispenserTransactionsListView.HasItems)
            {
                return;
            }

            // Takes the first item in the list's current order, then selects it and scrolls it
            // into view.
            var transaction = AutomaticDispenserTransactionsListView.Items[0];

            //Set the selected item
            AutomaticDispenserTransactionsListView.SelectedItem = transaction;

            //Scroll to the selected item
            AutomaticDispenserTransactionsListView.ScrollIntoView(transaction);
        }

        private void TrySelectFirstItemOfGrouping(string groupingName)
        {
            // Nothing happens for an empty list or for a null or empty grouping name.
            if (!AutomaticDispenserTransactionsListView.HasItems || string.IsNullOrEmpty(groupingName))
            {
                return;
            }

            foreach (var item in AutomaticDispenserTransactionsListView.Items)
            {
                // Items of any other type are skipped.
                var viewModel = item as AutomaticDispenserTransactionTreeItemViewModel;
                if (viewModel == null)
                {
                    continue;
                }

                // Names are compared ignoring case under the invariant culture; the first match is
                // selected and scrolled to, and if nothing matches, the selection is left
                // unchanged.
                if (string.Equals(this.ViewModel.GetGroupingName(viewModel), groupingName, StringComparison.InvariantCultureIgnoreCase))
                {
                    //Set the selected item
                    AutomaticDispenserTransactionsListView.SelectedItem = item;

                    //Scroll to the selected item
                    AutomaticDispenserTransactionsListView.ScrollIntoView(item);
                    return;
                }
            }
        }
    }
}
