/*
 * Keeps a second grid, given by the DataGrid property, horizontally in step with the attached one.
 * After the attached grid loads, each scroll or size change of its ScrollViewer copies the
 * viewport width and horizontal offset onto the other grid's ScrollViewer. Nothing is copied while
 * either viewer can't be found.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;
using System.Windows.Media;

namespace Pharmacy.Presentation.Behaviors
{
  public class DataGridSynchronizeScrollBehavior : Behavior<DataGrid>
  {
    public static readonly DependencyProperty DataGridProperty = 
      DependencyProperty.Register("DataGrid", typeof(DataGrid), typeof(DataGridSynchronizeScrollBehavior), new UIPropertyMetadata());

    public DataGrid DataGrid
    {
      get { return (DataGrid) GetValue(DataGridProperty); }
      set { SetValue(DataGridProperty, value); }
    }

    protected override void OnAttached()
    {
      base.OnAttached();
      AssociatedObject.Loaded += OnLoaded;
    }

    void OnLoaded(object sender, RoutedEventArgs e)
    {
      var scrollViewer = GetScrollViewer(AssociatedObject);
      if (scrollViewer == null) return;

      // Loaded can fire again when the grid re-enters the tree; removing first keeps exactly one
      // handler per event.
      scrollViewer.ScrollChanged -= OnScrollChanged;
      scrollViewer.ScrollChanged += OnScrollChanged;

      scrollViewer.SizeChanged -= OnSizeChanged;
      scrollViewer.SizeChanged += OnSizeChanged;
    }

    void OnSizeChanged(object sender, SizeChangedEventArgs e)
    {
      Synchronize();
    }

    void OnScrollChanged(object sender, ScrollChangedEventArgs e)
    {
      Synchronize();
    }

    void Synchronize()
    {
      var scrollViewer = GetScrollViewer(AssociatedObject);
      var toScrollViewer = GetScrollViewer(DataGrid);
      if (scrollViewer == null || toScrollViewer == null) return;

      // ViewportWidth leaves out the source's vertical scrollbar, so the target spans only the
      // visible content width.
      toScrollViewer.Width = scrollViewer.ViewportWidth;
      toScrollViewer.ScrollToHorizontalOffset(scrollViewer.HorizontalOffset);
    }

    ScrollViewer GetScrollViewer(DataGrid dataGrid)
    {
      if (dataGrid == null) return null;
      // Takes the first visual child of the grid's first visual child; the result is null before
      // the template is applied or if that child isn't a ScrollViewer.
      if (VisualTreeHelper.GetChildrenCount(dataGrid) == 0) return null;

      var border = VisualTreeHelper.GetChild(dataGrid, 0);
      if (border == null) return null;
      if (VisualTreeHelper.GetChildrenCount(border) == 0) return null;

      return VisualTreeHelper.GetChild(border, 0) as ScrollViewer;
    }
  }
}
