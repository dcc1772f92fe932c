/*
 * Builds time-of-day columns at runtime in a WPF product-output grid, with the view model driving
 * the changes through delegates. When the DataContext changes, four private methods of the control
 * are assigned to the view model's delegate members. The view model then uses them to clear, add
 * and count columns and to select the first item. Columns declared in XAML are counted once at
 * construction, and any column past that count is a dynamic time column. When a row's details
 * load, these dynamic columns are copied into the nested details grid.
 */
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Module.Patient.ViewModels;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Pharmacy.Presentation.Module.Patient.Views
{
    /// <summary>
    /// Interaction logic for PatientCompliancePackOutputsView.xaml
    /// </summary>
    public partial class PatientCompliancePackOutputsView : UserControl
    {
        /// <summary>
        /// The index fills the braces, so for example 2 gives the binding path "Columns[2]".
        /// </summary>
        private const string ColumnBinding = "Columns[{0}]";

        /// <summary>
        /// The number of columns that exist right after InitializeComponent. Columns at positions
        /// at or past this count are the dynamic time columns.
        /// </summary>
        private readonly int _staticColumnsCount;

        /// <summary>
        /// Initializes a new instance of the <see cref="PatientCompliancePackOutputsView"/> class.
        /// </summary>
        public PatientCompliancePackOutputsView()
        {
            this.InitializeComponent();

            // This call must come after InitializeComponent, so that the XAML columns are already
            // present.
            _staticColumnsCount = GetColumnCount();
        }

        private PatientCompliancePackOutputsViewModel ViewModel
        {
            // Returns null when the DataContext is unset or is of another type.
            get { return this.DataContext as PatientCompliancePackOutputsViewModel; }
        }

        private int GetColumnCount()
        {
            return ProductOutputCompliancePacksDataGrid.Columns.Count;
        }

        private void ClearTimeSpanColumns()
        {
            // Removes columns from the last one down to index _staticColumnsCount, so the XAML
            // columns stay. For example, with 3 static and 6 total columns it removes indexes 5, 4
            // and 3.
            for (int i = ProductOutputCompliancePacksDataGrid.Columns.Count - 1; i > _staticColumnsCount - 1; i--)
            {
                ProductOutputCompliancePacksDataGrid.Columns.RemoveAt(i);
            }
        }

        private void AddTimeSpanColumn(TimeSpan ts, int index)
        {
            FrameworkElementFactory txtBlockFactory = new FrameworkElementFactory(typeof(TextBlock));

            // The caller's index is used as given, so each cell shows the row item's Columns entry
            // at that index.
            Binding binding = new Binding(string.Format(ColumnBinding, index));
            txtBlockFactory.SetBinding(TextBlock.TextProperty, binding);
            txtBlockFactory.SetValue(HorizontalAlignmentProperty, HorizontalAlignment.Center);
            txtBlockFactory.SetValue(VerticalAlignmentProperty, VerticalAlignment.Center);

            // FindResource throws if "columnHeaderTemplate" cannot be found from the grid.
            DataGridTemplateColumn column = new DataGridTemplateColumn
                {
                    Header = GetFormattedTimeSpan(ts),
                    HeaderStyle = (Style)ProductOutputCompliancePacksDataGrid.FindResource("columnHeaderTemplate"),
                    CellTemplate = new DataTemplate() { VisualTree = txtBlockFactory },
                };

            ProductOutputCompliancePacksDataGrid.Columns.Add(column);
        }

        private void TrySelectFirstItem()
        {
            // Does nothing when a row is already selected or when the grid has no items.
            if (CompliancePackOutputsDataGrid.SelectedIndex != -1 ||
               !CompliancePackOutputsDataGrid.HasItems)
            {
                return;
            }

            var firstItem = CompliancePackOutputsDataGrid.Items[0];

            CompliancePackOutputsDataGrid.SelectedItem = firstItem;
            CompliancePackOutputsDataGrid.ScrollIntoView(firstItem);
        }

        private static string GetFormattedTimeSpan(TimeSpan ts)
        {
            string currentLanguage = System.Threading.Thread.CurrentThread.CurrentUICulture.Name;

            // For fr-CA, a span of 14:05 gives "14:05". Other cultures get 12-hour text such as
            // "2:05 PM", with the AM/PM designator taken from the current culture.
            if (currentLanguage == "fr-CA")
            {
                return string.Format("{0:D2}:{1:D2}", ts.Hours, ts.Minutes);
            }

            // Adds the span to the default DateTime, midnight of year 1. Whole days only move the
            // date and do not change the time text.
            return new DateTime().Add(ts).ToString("h:mm tt");
        }

        private void OnLoadingRowDetails(object sender, DataGridRowDetailsEventArgs e)
        {
            var dataGrid = e.DetailsElement as DataGrid;

            if (dataGrid == null)
            {
                return;
            }

            var compliancePack = e.Row.Item as ProductOutputCompliancePack;

            if (compliancePack == null)
            {
                return;
            }

            // The view model decides whether this row gets details; if not, the details area is
            // hidden.
            if (!this.ViewModel.CanLoadRowDetails(compliancePack))
            {
                e.Row.DetailsVisibility = Visibility.Collapsed;
                return;
            }

            int i = 0;

            // Details indexes start at 1. For example, with 3 static columns, i=3 maps to
            // Columns[1] and i=4 maps to Columns[2].
            foreach (var column in ProductOutputCompliancePacksDataGrid.Columns)
            {
                if (i > _staticColumnsCount - 1)
                {
                    dataGrid.Columns.Add(GetDetailsColumn(column.Header, i - (_staticColumnsCount - 1)));
                }

                i++;
            }

            // Called after the details columns are in place, so their bindings exist when the data
            // arrives.
            this.ViewModel.LoadRowDetails(compliancePack);
        }

        /// <summary>
        /// Builds the same centred text cell as AddTimeSpanColumn, but reuses the given header and
        /// sets no header style.
        /// </summary>
        private DataGridTemplateColumn GetDetailsColumn(object header, int index)
        {
            FrameworkElementFactory txtBlockFactory = new FrameworkElementFactory(typeof(TextBlock));

            Binding binding = new Binding(string.Format(ColumnBinding, index));
            txtBlockFactory.SetBinding(TextBlock.TextProperty, binding);
            txtBlockFactory.SetValue(HorizontalAlignmentProperty, HorizontalAlignment.Center);
            txtBlockFactory.SetValue(VerticalAlignmentProperty, VerticalAlignment.Center);

            var column = new DataGridTemplateColumn
            {
                Header = header,
                CellTemplate = new DataTemplate() { VisualTree = txtBlockFactory }
            };

            return column;
        }

        private void PatientCompliancePackOutputsDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (this.ViewModel == null)
            {
                return;
            }

            // A delegate is only assigned when the member is still null. A view model that already
            // holds one keeps it, and repeated DataContext changes do not add it twice.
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
                this.ViewModel.GetColumnCount += GetColumnCount;
            }

            if (this.ViewModel.TrySelectFirstItem == null)
            {
                this.ViewModel.TrySelectFirstItem += TrySelectFirstItem;
            }
        }

        private void ProductOutputCompliancePacksDataGridIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Acts only when the grid becomes visible, not when it is hidden.
            if (e.NewValue is bool && (bool)e.NewValue)
            {
                this.ViewModel.CreateProductOutputCompliancePacks();
            }
        }
    }
}
