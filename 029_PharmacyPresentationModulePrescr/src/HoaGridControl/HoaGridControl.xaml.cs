/*
 * Builds and maintains the dynamic columns of an HOA data grid from the HoaGridManager set as
 * DataContext, and turns grid events into view model calls. Each dynamic column binds to
 * "Columns[n]" on the row item and uses that same string as its SortMemberPath, which is also how
 * its header is found again in the visual tree. When the DataContext changes, the handlers
 * subscribe to the manager's add, delete and header-changed events and rebuild the columns. The
 * key handlers delete rows, validate after key release, and carry Tab and Shift+Tab across row
 * ends. Edits in the number-of-days column clamp the cycle length and then either append a row or
 * recompute the dates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using Pharmacy.Presentation.Converter;
using Pharmacy.Presentation.Module.Prescription.Common;
using Pharmacy.Presentation.Module.Prescription.Control;
using Pharmacy.Presentation.Module.Prescription.PrismEvents;
using Pharmacy.Presentation.ViewModelService;

namespace Pharmacy.Presentation.Module.Prescription.HoaGridControl
{
    public partial class HoaGridControl
    {
        /// <summary>
        /// Resource keys of the two header styles; BindColumn picks the edit style while the
        /// header's IsEditing is true.
        /// </summary>
        private const string HeaderTemplate = "headerTemplate";
        private const string HeaderEditTemplate = "editHeaderTemplate";
        /// <summary>
        /// RebuildSortMemberPath only renumbers columns whose sort path starts with this prefix.
        /// </summary>
        private const string ColumnBindingPrefix = "Columns";
        /// <summary>
        /// Binding path and sort path of a dynamic column, e.g. index 3 gives "Columns[3]";
        /// GetColumnHeaderFromIndex matches headers by this exact string.
        /// </summary>
        private const string ColumnBinding = "Columns[{0}]";

        /// <summary>
        /// Null whenever the DataContext is not a HoaGridManager.
        /// </summary>
        private HoaGridManager ViewModel
        {
            get { return DataContext as HoaGridManager; }
        }

        public HoaGridControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Appends the column to the end of the collection; its on-screen position comes from
        /// header.DisplayIndex in BindColumn.
        /// </summary>
        private void AddColumn(HoaColumnHeader header)
        {
            var newColumn = new DataGridTemplateColumn();
            var bindingPath = SetCellTemplateBinding(newColumn, header.Index);
            // The sort path equals the binding path so the header can later be located by index.
            newColumn.SortMemberPath = bindingPath;
            BindColumn(header, newColumn);
            HoaGrid.Columns.Add(newColumn);
        }

        /// <summary>
        /// Without Shift, editing starts and focus moves forward from the cell. With Shift held,
        /// the same happens only when the cell is not already editing.
        /// </summary>
        public void DataGridFocused(Object sender, RoutedEventArgs e)
        {
            var clickedCell = e.OriginalSource as DataGridCell;
            if (clickedCell == null) return;

            if (!Keyboard.IsKeyDown(Key.LeftShift) && !Keyboard.IsKeyDown(Key.RightShift))
            {
                HoaGrid.BeginEdit(e);
                clickedCell.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
            }
            else if (Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift))
            {
                if (!clickedCell.IsEditing)
                {
                    HoaGrid.BeginEdit(e);
                    clickedCell.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                }
            }
        }

        /// <summary>
        /// Removes columns from the highest index down, so each removal leaves the lower pending
        /// indexes valid; indexes at or beyond the column count are skipped.
        /// </summary>
        private void DeleteColumns(int[] indexes)
        {
            foreach (var index in indexes.OrderByDescending(i => i))
            {
                if (HoaGrid != null
                    && HoaGrid.Columns != null
                    && HoaGrid.Columns.Count > index)
                {
                    if (HoaGrid.Columns[index].DisplayIndex > 0 &&
                        HoaGrid.Columns[index].DisplayIndex < HoaGrid.Columns.Count)
                    {
                        HoaGrid.Columns[index].DisplayIndex--;
                    }

                    HoaGrid.Columns.RemoveAt(index);
                }
            }

            // Renumbers the remaining dynamic columns from zero, then rebinds every header with
            // the null argument.
            RebuildSortMemberPath();
            UpdateHeaders(null);
        }

        /// <summary>
        /// Display cells are TextBlocks and edit cells are NumericTextBoxes, both bound to
        /// "Columns[index]" through the same converter. Returns that path, or null when no template
        /// column is given.
        /// </summary>
        private string SetCellTemplateBinding(DataGridTemplateColumn dataGridTemplateColumn, int index)
        {
            if (dataGridTemplateColumn == null) return null;

            // One converter instance serves both bindings and formats with five digits.
            var converter = new DoubleCultureConverter { Digits = Infrastructure.WPF.Enums.NumberOfDigits.Five };
            
            // Set Cell Display Template
            var cellTemplate = new FrameworkElementFactory(typeof(TextBlock));
            var cellTemplateBinding = new Binding(string.Format(ColumnBinding, index))
            {
                Converter = converter
            };
            cellTemplate.SetBinding(TextBlock.TextProperty, cellTemplateBinding);

            dataGridTemplateColumn.CellTemplate = new DataTemplate { VisualTree = cellTemplate };

            // Set Cell Editing Template
            var cellEditingTemplate = new FrameworkElementFactory(typeof(Infrastructure.WPF.NumericTextBoxControl.NumericTextBox));
            var cellEditTemplateBinding = new Binding(string.Format(ColumnBinding, index))
            {
                Converter = converter,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
            };
            cellEditingTemplate.SetBinding(TextBox.TextProperty, cellEditTemplateBinding);
            // Marks the numeric box's source as nullable.
            cellEditingTemplate.SetValue(Infrastructure.WPF.NumericTextBoxControl.NumericTextBox.IsNullableSourceProperty, true);
            dataGridTemplateColumn.CellEditingTemplate = new DataTemplate { VisualTree = cellEditingTemplate };


            return cellTemplateBinding.Path.Path;
        }

        /// <summary>
        /// Works only on headers present in the visual tree, ordered by the index in their current
        /// sort path. Remaining paths Columns[0], Columns[2] and Columns[3] become Columns[0],
        /// Columns[1] and Columns[2], and their cell templates are rebuilt to bind to the new
        /// paths.
        /// </summary>
        private void RebuildSortMemberPath()
        {
            var headers = GetVisualChildCollection<DataGridColumnHeader>(HoaGrid)
                .Where(i => i.Column != null)
                .Where(i => !string.IsNullOrEmpty(i.Column.SortMemberPath) && i.Column.SortMemberPath.StartsWith(ColumnBindingPrefix))
                .OrderBy(i => HoaGridManager.GetIndexFromBindingPath(i.Column.SortMemberPath))
                .ToArray();

            for (var i = 0; i <= headers.Length - 1; i++)
            {
                var bindingPath = SetCellTemplateBinding(headers[i].Column as DataGridTemplateColumn, i);
                headers[i].Column.SortMemberPath = bindingPath;
            }
        }

        /// <summary>
        /// A null header rebinds all headers; otherwise only the one equal to it. Fixed columns sit
        /// before the dynamic ones, so with FixedColumns 2 a header with Index 0 maps to grid
        /// column 2.
        /// </summary>
        private void UpdateHeaders(HoaColumnHeader header)
        {
            foreach (var columnHeader in ViewModel.HoaColumnHeaders.Where(columnHeader => header == null || columnHeader == header))
            {
                BindColumn(columnHeader, HoaGrid.Columns[columnHeader.Index + ViewModel.FixedColumns]);
            }
        }

        /// <summary>
        /// Sets the style, header text and display index on the column. It also writes the text
        /// directly into the realized header element; when none is realized yet, as for a freshly
        /// added column, only column.Header is set.
        /// </summary>
        private void BindColumn(HoaColumnHeader header, DataGridColumn column)
        {
            column.HeaderStyle = header.IsEditing
                    ? (Style)HoaGrid.FindResource(HeaderEditTemplate)
                    : (Style)HoaGrid.FindResource(HeaderTemplate);
            column.Header = GetFormattedTimeSpan(header.Value);
            column.DisplayIndex = header.DisplayIndex;

            var datagridColumnHeader = GetColumnHeaderFromIndex(header.Index);
            if (datagridColumnHeader != null)
            {
                datagridColumnHeader.Content = column.Header;
            }
        }

        /// <summary>
        /// Only hours and minutes are shown; any days part of the span is dropped in both branches.
        /// </summary>
        private static string GetFormattedTimeSpan(TimeSpan ts)
        {
            if (Thread.CurrentThread.CurrentUICulture.Name == "fr-CA")
            {
                // 24H format time for French data grid Headers.
                return $"{ts.Hours:D2}:{ts.Minutes:D2}";
            }
            else
            {
                // h:mm tt format time for Engish Data grid Headers. 
                return new DateTime().Add(ts).ToString("h:mm tt");
            }
        }

        /// <summary>
        /// Detaches from the old manager before attaching to the new one. When the new DataContext
        /// is not a HoaGridManager, the grid handlers and columns are left untouched.
        /// </summary>
        private void HoaGridDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (e.OldValue is HoaGridManager oldViewModel)
            {
                oldViewModel.AddColumnEvent -= AddColumn;
                oldViewModel.DeleteColumnsEvent -= DeleteColumns;
                oldViewModel.HeaderChangedEvent -= HeaderChanged;
            }

            if (ViewModel != null)
            {
                ViewModel.AddColumnEvent += AddColumn;
                ViewModel.DeleteColumnsEvent += DeleteColumns;
                ViewModel.HeaderChangedEvent += HeaderChanged;

                // Grid handlers are removed before being added so that repeated DataContext
                // changes don't stack duplicate subscriptions.
                HoaGrid.CellEditEnding -= CellEditEnding;
                HoaGrid.BeginningEdit -= BeginningEdit;
                HoaGrid.PreviewKeyDown -= OnPreviewKeyDown;
                HoaGrid.PreviewKeyUp -= OnPreviewKeyUp;
                HoaGrid.CellEditEnding += CellEditEnding;
                HoaGrid.BeginningEdit += BeginningEdit;
                HoaGrid.PreviewKeyDown += OnPreviewKeyDown;
                HoaGrid.PreviewKeyUp += OnPreviewKeyUp;

                // Each column's collection index is used here. Sorting descending keeps each
                // later removal from shifting the earlier ones.
                var columnIndexesToDelete = HoaGrid.Columns.Where(column => !column.IsFrozen).Select(column => HoaGrid.Columns.IndexOf(column)).ToList();
                columnIndexesToDelete.Sort();
                columnIndexesToDelete.Reverse();
                foreach (var index in columnIndexesToDelete)
                {
                    HoaGrid.Columns.RemoveAt(index);
                }

                // After every non-frozen column has been cleared, one column is recreated for each
                // header in the manager's order.
                foreach (var header in ViewModel.HoaColumnHeaders)
                {
                    AddColumn(header);
                }
            }
        }

        /// <summary>
        /// Every key release inside the grid triggers validation in the view model.
        /// </summary>
        private void OnPreviewKeyUp(Object sender, KeyEventArgs e)
        {
            if (ViewModel != null)
            {
                ViewModel.ValidationItemChanged();
            }
        }

        private void OnPreviewKeyDown(Object sender, KeyEventArgs e)
        {
            if (e is not null && e.Key == Key.Delete)
            {
                if (sender is DataGrid dataGrid && dataGrid.SelectedCells is not null)
                {
                    // The selection is copied first because unselecting clears the live collection
                    // that the loop reads from.
                    var selectedCells = dataGrid.SelectedCells.ToList();
                    dataGrid.UnselectAllCells();

                    foreach (var cell in selectedCells)
                    {
                        // Stops deleting once one row remains, so the grid never loses its last
                        // row through this key.
                        if (ViewModel.Hoas.Count == 1) break;

                        if (cell.Item is HoaViewModel itemToDelete)
                        {
                            ViewModel.Hoas.Remove(itemToDelete);
                        }
                    }

                    // Dates are recomputed after the rows have been removed.
                    ViewModel.AdjustDatesFromCycleLengths(false);
                }
            }

            // Tab acts only on the column that is last by display position, or when there is no
            // current column. On the last row the selection is cleared and Tab keeps its default
            // behaviour.
            if (e is not null && e.Key == Key.Tab &&
                !Keyboard.IsKeyDown(Key.LeftShift) && !Keyboard.IsKeyDown(Key.RightShift))
            {
                if (HoaGrid.Items == null || HoaGrid.CurrentItem == null) return;

                if (HoaGrid.CurrentCell.Column != null)
                {
                    if (HoaGrid.CurrentCell.Column.DisplayIndex != HoaGrid.Columns.Count - 1)
                    {
                        return;
                    }
                }

                var currentRowIndex = HoaGrid.Items.IndexOf(HoaGrid.CurrentItem);

                if (currentRowIndex == ViewModel.Hoas.Count - 1)
                {
                    HoaGrid.SelectedCells.Clear();
                    return;
                }

                // A row without a generated container, e.g. a virtualized row, leaves Tab to its
                // default behaviour.
                if (HoaGrid.ItemContainerGenerator.ContainerFromIndex(currentRowIndex + 1) is not DataGridRow nextRowToEdit)
                {
                    return;
                }

                // The first editable column in the next row is FixedColumns, or one less for the
                // advanced calendar type: FixedColumns 3 with the advanced type gives index 2.
                var cell = GetCell(nextRowToEdit, ViewModel.FixedColumns - (ViewModel.IsAdvancedHoaCalendarType ? 1 : 0));
                if (cell != null)
                {
                    HoaGrid.SelectedCells.Clear();
                    cell.Focus();
                    e.Handled = true;
                }
            }

            // Shift+Tab acts only when the current cell is at or before the first editable column.
            // On the first row, focus leaves the grid backwards.
            if (e is not null && e.Key == Key.Tab)
            {
                if (Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift))
                {
                    if (HoaGrid.Items == null || HoaGrid.CurrentItem == null) return;

                    if (HoaGrid.CurrentCell.Column != null)
                    {
                        if (HoaGrid.CurrentCell.Column.DisplayIndex >
                            ViewModel.FixedColumns - (ViewModel.IsAdvancedHoaCalendarType ? 1 : 0))
                        {
                            return;
                        }
                    }

                    var currentRowIndex = HoaGrid.Items.IndexOf(HoaGrid.CurrentItem);

                    if (currentRowIndex == 0)
                    {
                        HoaGrid.SelectedCells.Clear();
                        HoaGrid.MoveFocus(new TraversalRequest(FocusNavigationDirection.Previous));
                        e.Handled = true;
                        return;
                    }

                    if (HoaGrid.ItemContainerGenerator.ContainerFromIndex(currentRowIndex - 1) is not DataGridRow previousRowToEdit)
                    {
                        return;
                    }

                    // The rightmost column on screen is taken by DisplayIndex and then converted
                    // to its collection index, which is what GetCell receives.
                    var nextEditableColumn = HoaGrid.Columns
                        .OrderByDescending(c => c.DisplayIndex)
                        .First();

                    int nextEditableColumnIndex = HoaGrid.Columns.IndexOf(nextEditableColumn);
                    var cell = GetCell(previousRowToEdit, nextEditableColumnIndex);

                    if (cell != null)
                    {
                        HoaGrid.SelectedCells.Clear();
                        cell.Focus();
                        e.Handled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Applies the row template when the cells presenter is not built yet. If the cell
        /// container has not been generated, it scrolls the row and column into view and tries
        /// again; the result can still be null.
        /// </summary>
        public DataGridCell GetCell(DataGridRow rowContainer, int column)
        {
            if (rowContainer != null)
            {
                var presenter = FindVisualChild<DataGridCellsPresenter>(rowContainer);
                if (presenter == null)
                {
                    rowContainer.ApplyTemplate();
                    presenter = FindVisualChild<DataGridCellsPresenter>(rowContainer);
                }

                if (presenter != null)
                {
                    var cell = presenter.ItemContainerGenerator.ContainerFromIndex(column) as DataGridCell;
                    if (cell is null)
                    {
                        HoaGrid.ScrollIntoView(rowContainer, HoaGrid.Columns[column]);
                        cell = presenter.ItemContainerGenerator.ContainerFromIndex(column) as DataGridCell;
                    }

                    return cell;
                }
            }

            return null;
        }

        private void BeginningEdit(Object sender, DataGridBeginningEditEventArgs e)
        {
            // Marks the manager dirty whenever any cell begins editing.
            ViewModel.HandleDirtyFlag(string.Empty);
        }

        private void HeaderChanged(HoaColumnHeader header)
        {
            UpdateHeaders(header);
        }

        /// <summary>
        /// DataGrid.SelectedCells is no dependency property, so the selection is handed to the
        /// view model here; its SelectedColumns are what the delete-columns action removes.
        /// </summary>
        private void HoaGridSelectedCellsChanged(Object sender, SelectedCellsChangedEventArgs e)
        {
            if (ViewModel != null)
            {
                ViewModel.GridSelectedCells = HoaGrid.SelectedCells.ToList();
            }
        }

        private void OnMouseDoubleClick(Object sender, MouseButtonEventArgs e)
        {
            ViewModel.MouseDoubleClickCommand.Execute(e);
        }

        /// <summary>
        /// The edited header's current text is stored on the view model before the command runs, so
        /// the command reads the typed value.
        /// </summary>
        private void TextBoxPreviewKeyUp(Object sender, KeyEventArgs e)
        {
            ViewModel.NewHeaderContent = GetNewContent();
            ViewModel.TextBoxPreviewKeyUpCommand.Execute(new TextBoxPreviewKeyUpEvent
            {
                TextBox = sender as TextBox,
                KeyEventArgs = e
            });
        }

        private void TextBoxLostFocus(Object sender, RoutedEventArgs e)
        {
            ViewModel.NewHeaderContent = GetNewContent();
            ViewModel.TextBoxLostFocusCommand.Execute(e);
        }

        /// <summary>
        /// Reads the text from the first header whose IsEditing is true; returns null when no
        /// header is being edited.
        /// </summary>
        private String GetNewContent()
        {
            var header = ViewModel.HoaColumnHeaders.FirstOrDefault(h => h.IsEditing);

            return header != null ? GetColumnHeaderFromIndex(header.Index).Content.ToString() : null;
        }

        private void CellEditEnding(Object sender, DataGridCellEditEndingEventArgs e)
        {
            // Only edits in the number-of-days column, identified by its sort path, affect cycle
            // lengths.
            if (sender is DataGrid && e is not null && e.Column.SortMemberPath == NumberOfDays.SortMemberPath && e.Row is not null)
            {
                ManageCycleLength(e.Row);
            }
        }

        private void ManageCycleLength(DataGridRow row)
        {
            // Negative cycle lengths are clamped to zero.
            if (((HoaViewModel)row.Item).CycleLength < 0)
            {
                ((HoaViewModel)row.Item).CycleLength = 0;
            }

            // A row with an empty Date gets index -1 and so always takes the recompute branch,
            // even when it is last.
            if (GetRowIndex(row) == ViewModel.Hoas.Count - 1)
            {
                ViewModel.AddRow(GetNextRowDateTime(row));
            }
            else
            {
                ViewModel.AdjustDatesFromCycleLengths(false);
            }
        }

        /// <summary>
        /// Matches the row item by reference and skips rows with an empty Date; the index still
        /// counts the skipped rows.
        /// </summary>
        private Int32 GetRowIndex(DataGridRow row)
        {
            if (row == null)
            {
                return -1;
            }

            var index = 0;
            foreach (var hoa in ViewModel.Hoas)
            {
                if (!string.IsNullOrEmpty(hoa.Date) && hoa == row.Item)
                {
                    return index;
                }
                index++;
            }

            return -1;
        }

        private static String GetNextRowDateTime(DataGridRow row)
        {
            // Parses with the current culture. Adding a cycle length of 7 moves the date one week
            // forward, and the result is written in the culture's short date format.
            var dateTime = DateTime.Parse(((HoaViewModel)row.Item).Date);
            var cycleLength = ((HoaViewModel)row.Item).CycleLength;

            return dateTime.AddDays(cycleLength).ToString("d");
        }

        /// <summary>
        /// Finds only headers that are present in the visual tree and returns null otherwise.
        /// </summary>
        private DataGridColumnHeader GetColumnHeaderFromIndex(int index)
        {
            var bindingPath = string.Format(ColumnBinding, index);
            return GetVisualChildCollection<DataGridColumnHeader>(HoaGrid)
                .FirstOrDefault(columnHeader =>
                    columnHeader.Column != null &&
                    columnHeader.Column.SortMemberPath == bindingPath);
        }

        public List<T> GetVisualChildCollection<T>(object parent) where T : Visual
        {
            var visualCollection = new List<T>();
            GetVisualChildCollection(parent as DependencyObject, visualCollection);
            return visualCollection;
        }

        /// <summary>
        /// Walks the tree depth-first and collects matches without searching inside an element that
        /// already matched.
        /// </summary>
        private static void GetVisualChildCollection<T>(DependencyObject parent, List<T> visualCollection) where T : Visual
        {
            int count = VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < count; i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(parent, i);
                switch (child)
                {
                    case T t:
                        visualCollection.Add(t as T);
                        break;
                    case not null:
                        GetVisualChildCollection(child, visualCollection);
                        break;
                }
            }
        }

        /// <summary>
        /// Depth-first search that returns the first descendant of type T, or null when there is
        /// none.
        /// </summary>
        private static T FindVisualChild<T>(DependencyObject obj) where T : DependencyObject
        {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(obj); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(obj, i);
                if (child != null && child is T)
                {
                    return (T)child;
                }
                else
                {
                    T childOfChild = FindVisualChild<T>(child);
                    if (childOfChild != null)
                    {
                        return childOfChild;
                    }
                }
            }
            return null;
        }
    }
}
