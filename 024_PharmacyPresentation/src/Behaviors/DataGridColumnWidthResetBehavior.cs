/*
 * Each time the attached grid becomes visible, every column is set back to Auto width.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;

namespace Pharmacy.Presentation.Behaviors
{
  public class DataGridColumnWidthResetBehavior : Behavior<DataGrid>
  {
    protected override void OnAttached()
    {
      base.OnAttached();
      AssociatedObject.IsVisibleChanged += OnIsVisibleChanged;
    }

    void OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
      if(!AssociatedObject.IsVisible) return;

      foreach (var column in AssociatedObject.Columns)
      {
        // Setting Star first makes the Auto assignment a real change, so sizing is redone even for
        // columns that were already Auto.
        column.Width = new DataGridLength(1, DataGridLengthUnitType.Star);
        column.Width = new DataGridLength(1, DataGridLengthUnitType.Auto);
      }
    }
  }
}
