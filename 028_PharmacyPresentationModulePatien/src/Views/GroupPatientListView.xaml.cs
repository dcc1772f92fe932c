/*
 * Hosts a patient-group list grid and puts keyboard focus on a real cell of the selected row, not
 * only on the row's data item. Focus happens when the control loads and, while the view model
 * reports paging, after each selection change. The cell is found in three steps: from a selected
 * cell's info, its row's item is looked up through the owning grid's items, and the row at that
 * index is re-selected. Because the grid may not have generated a row or cell yet, each lookup
 * that comes back empty scrolls it into view and tries once more.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using Infrastructure.WPF.Helpers;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.ViewModels;

namespace Pharmacy.Presentation.Module.Patient.Views
{
    /// <summary>
    /// Interaction logic for GroupPatientListView.xaml
    /// </summary>
    public partial class GroupPatientListView : UserControl
    {
        #region Constructors

        public GroupPatientListView()
        {
            InitializeComponent();
            // The view model is created here rather than bound from outside, so the
            // selection-changed handler's cast of DataContext relies on this.
            DataContext = ViewModelCreator.TryCreate<GroupPatientListViewModel>();
            Loaded += GroupPatientListDataGridLoaded;
        }

        private void GroupPatientListDataGridLoaded(object sender, RoutedEventArgs e)
        {
            // Nothing to restore on an empty grid.
            if (GroupPatientListDataGrid.Items.Count == 0)
            {
                return;
            }

            var selectedRowIndex = GetSelectedRowIndex();

            if (selectedRowIndex != -1)
            {
                // The index is computed a second time here rather than reusing selectedRowIndex.
                SelectRowByIndex(GroupPatientListDataGrid, GetSelectedRowIndex());
            }
        }

        private int GetSelectedRowIndex()
        {
            // Only the first selected cell is used; with no selection the result is -1, which the
            // caller treats as "skip".
            return GroupPatientListDataGrid.SelectedCells.Count > 0 ? GetRowIndex(GetCell(GroupPatientListDataGrid.SelectedCells[0])) : -1;
        }

        #endregion

        #region Helpers

        public static DataGridCell GetCell(DataGridCellInfo dataGridCellInfo)
        {
            if (!dataGridCellInfo.IsValid) return null;

            // GetCellContent yields the element inside the cell, so the cell itself is that
            // element's Parent; this is null when the row was never generated.
            var columnContent = dataGridCellInfo.Column.GetCellContent(dataGridCellInfo.Item);
            return (DataGridCell)columnContent?.Parent;
        }

        public static int GetRowIndex(DataGridCell dataGridCell)
        {
            // A missing cell maps to -1.
            if (dataGridCell == null)
                return -1;
            // RowDataItem is a non-public DataGridCell property read by reflection to get the
            // row's data item.
            var property = dataGridCell.GetType().GetProperty("RowDataItem", BindingFlags.NonPublic | BindingFlags.Instance);
            var dataGrid = GetDataGridFromChild(dataGridCell);

            // The index is taken from the grid's Items, so it follows the grid's current sorting
            // and filtering; a cell with no ancestor grid gives 0, not -1.
            return dataGrid != null ? dataGrid.Items.IndexOf(property.GetValue(dataGridCell, null)) : 0;
        }

        public static DataGrid GetDataGridFromChild(DependencyObject dataGridPart)
        {
            // Walks up the visual tree one parent at a time until it reaches a DataGrid, or
            // returns null once it hits the root.
            return VisualTreeHelper.GetParent(dataGridPart) == null
                       ? null
                       : VisualTreeHelper.GetParent(dataGridPart) as DataGrid
                             ?? GetDataGridFromChild(VisualTreeHelper.GetParent(dataGridPart));
        }

        public static void SelectRowByIndex(DataGrid dataGrid, int rowIndex)
        {
            // Only the upper bound is checked; an index past the end leaves the selection
            // untouched.
            if (rowIndex >= dataGrid.Items.Count)
            {
                return;
            }

            // Clearing first makes setting the same item again a real change, so selection-changed
            // logic runs again.
            dataGrid.SelectedItem = null;

            var item = dataGrid.Items[rowIndex];
            dataGrid.SelectedItem = item;

            var rowContainer = dataGrid.ItemContainerGenerator.ContainerFromIndex(rowIndex) as DataGridRow;
            if (rowContainer == null)
            {
                // With row virtualization, rows off screen have no container; scrolling makes the
                // grid generate it so the second lookup can succeed.
                dataGrid.ScrollIntoView(item);
                rowContainer = dataGrid.ItemContainerGenerator.ContainerFromIndex(rowIndex) as DataGridRow;
            }

            if (rowContainer != null)
            {
                // Column 0 is focused so the keyboard moves from the row's first cell.
                var cell = GetCell(dataGrid, rowContainer, 0);

                cell?.Focus();
            }
        }

        public static DataGridCell GetCell(DataGrid dataGrid, DataGridRow rowContainer, int column)
        {
            if (rowContainer != null)
            {
                // The cells presenter holds one generated cell per column; one that has no items
                // yet is not usable.
                var presenter = VisualHelper.Instance.FindVisualChildren<DataGridCellsPresenter>(rowContainer, false).FirstOrDefault(iC => iC.Items.Count > 0);
                if (presenter == null)
                {
                    // Forces the row template to build when the presenter has not been created
                    // yet.
                    rowContainer.ApplyTemplate();
                    presenter = VisualHelper.Instance.FindVisualChildren<DataGridCellsPresenter>(rowContainer, false).FirstOrDefault(iC => iC.Items.Count > 0);
                }

                if (presenter != null)
                {
                    var cell = presenter.ItemContainerGenerator.ContainerFromIndex(column) as DataGridCell;
                    if (cell == null)
                    {
                        // Scrolls horizontally to the column in case column virtualization has not
                        // created that cell.
                        dataGrid.ScrollIntoView(rowContainer, dataGrid.Columns[column]);
                        cell = presenter.ItemContainerGenerator.ContainerFromIndex(column) as DataGridCell;
                    }

                    return cell;
                }
            }

            return null;
        }
        #endregion

        #region Grid events

        private void GroupPatientListDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var vm = (GroupPatientListViewModel)DataContext;
            // Focus follows selection only in paging mode; otherwise selection changes leave focus
            // alone.
            if (vm != null && vm.IsPagingSelected())
            {
                var index = GroupPatientListDataGrid.SelectedIndex;

                if (index >= 0)
                {
                    var rowContainer =
                        GroupPatientListDataGrid.ItemContainerGenerator.ContainerFromIndex(index) as DataGridRow;
                    if (rowContainer == null)
                    {
                        var item = GroupPatientListDataGrid.Items[index];
                        GroupPatientListDataGrid.ScrollIntoView(item);
                        rowContainer =
                            GroupPatientListDataGrid.ItemContainerGenerator.ContainerFromIndex(index) as
                            DataGridRow;
                    }

                    if (rowContainer != null)
                    {
                        var cell = GetCell(GroupPatientListDataGrid, rowContainer, 0);

                        cell?.Focus();
                    }
                }
            }
        }

        #endregion
    }
}
