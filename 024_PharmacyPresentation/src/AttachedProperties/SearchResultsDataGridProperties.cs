/*
 * Setting HandleHeaderGridPreviewMouseDownUp to true on a Grid marks every preview mouse down and
 * up inside it as handled, so ordinary handlers on the grid's children and on the bubbling
 * MouseDown and MouseUp events do not see those presses. The accessors accept only a Grid.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Pharmacy.Presentation.AttachedProperties;

public class SearchResultsDataGridProperties
{
    public static readonly DependencyProperty HandleHeaderGridPreviewMouseDownUpProperty = DependencyProperty.RegisterAttached(
        "HandleHeaderGridPreviewMouseDownUp", typeof(bool), typeof(SearchResultsDataGridProperties),
        new PropertyMetadata(false, PropertyChangedCallback));

    private static void PropertyChangedCallback(DependencyObject dependencyObject,
        DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
    {
        // A false value returns before any handler is added; only true on a Grid wires the
        // handlers.
        if (false.Equals(dependencyPropertyChangedEventArgs.NewValue))
        {
            return;
        }
        else if (dependencyObject is Grid grid)
        {
            grid.PreviewMouseDown += (object sender, MouseButtonEventArgs args) =>
            {
                args.Handled = true;
            };
            grid.PreviewMouseUp += (object sender, MouseButtonEventArgs args) =>
            {
                args.Handled = true;
            };
        }
    }
               
    public static void SetHandleHeaderGridPreviewMouseDownUp(Grid element, bool value)
    {
        element.SetValue(HandleHeaderGridPreviewMouseDownUpProperty, value);
    }

    public static bool GetHandleHeaderGridPreviewMouseDownUp(Grid element)
    {
        return (bool)element.GetValue(HandleHeaderGridPreviewMouseDownUpProperty);
    }
}
