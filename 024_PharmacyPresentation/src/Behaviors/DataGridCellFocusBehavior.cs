/*
 * A cell opts in through the attached DataGrid property. While that property holds a DataGrid,
 * focusing the cell makes the cell's DataContext the grid's SelectedItem. Focus landing on the
 * cell itself is then passed on to a neighbouring element.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace Pharmacy.Presentation.Behaviors
{
  public static class DataGridCellFocusBehavior
  {
    public static DataGrid GetDataGrid(DataGridCell cell)
    {
      return (DataGrid)cell.GetValue(DataGridProperty);
    }

    public static void SetDataGrid(DataGridCell cell, DataGrid value)
    {
      cell.SetValue(DataGridProperty, value);
    }

    public static readonly DependencyProperty DataGridProperty =
      DependencyProperty.RegisterAttached("DataGrid", typeof(DataGrid), typeof(DataGridCellFocusBehavior), new UIPropertyMetadata(null, OnDataGridChanged));

    static void OnDataGridChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs e)
    {
      var cell = depObj as DataGridCell;
      if (cell == null) return;

      // Null or any value that isn't a DataGrid removes the handler.
      if (e.NewValue is DataGrid)
        cell.GotFocus += CellGotFocus;
      else
        cell.GotFocus -= CellGotFocus;
    }

    static void CellGotFocus(object sender, RoutedEventArgs e)
    {
      var cell = sender as DataGridCell;
      if (cell == null) return;

      var datagrid = GetDataGrid(cell);
      if (datagrid == null) return;

      datagrid.SelectedItem = cell.DataContext;

      // Focus on an element inside the cell also arrives here, with that element as
      // OriginalSource; it still selects the row, but focus stays where it is.
      if (e.OriginalSource != sender) return;

      System.Action action = () => CellGotFocus(cell);
      // The move is deferred at Input priority so it runs after the current focus change has
      // finished, not inside it.
      cell.Dispatcher.BeginInvoke(action, DispatcherPriority.Input);
    }

    static void CellGotFocus(DataGridCell cell)
    {
      // When no element is predicted to the right, as in a last column, focus moves back with
      // Previous instead of forward with Next.
      var dir = cell.PredictFocus(FocusNavigationDirection.Right) == null
                  ? FocusNavigationDirection.Previous
                  : FocusNavigationDirection.Next;

      cell.MoveFocus(new TraversalRequest(dir));
    }
  }
}
