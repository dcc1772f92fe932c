/*
 * Replaces the ItemsControl's panel with a Grid and spreads its items across one row, in
 * auto-sized even columns with star-sized gap columns between. The grid is captured when it loads
 * and rechecked on every layout pass.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;

namespace Pharmacy.Presentation.Behaviors;

public class StretchItemsControlBehavior: Behavior<ItemsControl>
{
    Grid _grid;

    protected override void OnAttached()
    {
        base.OnAttached();

        var gridFactory = new FrameworkElementFactory(typeof(Grid));
        gridFactory.SetValue(Panel.IsItemsHostProperty, true);
        gridFactory.AddHandler(FrameworkElement.LoadedEvent, new RoutedEventHandler(GridLoaded));
        var template = new ItemsPanelTemplate();
        template.VisualTree = gridFactory;
        AssociatedObject.ItemsPanel = template;
    }

    private void GridLoaded(object sender, RoutedEventArgs e)
    {
        _grid = sender as Grid;

        _grid.LayoutUpdated += (_, __) => UpdateGrid();

        UpdateGrid();
    }

    void UpdateGrid()
    {
        int count = _grid.Children.Count;
        // Example: 3 children give 5 columns, Auto, Star, Auto, Star, Auto, with child i in column
        // 2i; no children gives none.
        int columnCount = Math.Max(count * 2 - 1, 0);

        // Rebuilding only on a count change keeps the LayoutUpdated handler from redefining
        // columns on every pass.
        if (_grid.ColumnDefinitions.Count != columnCount)
        {
            _grid.ColumnDefinitions.Clear();

            for (int i = 0; i < count; i++)
            {
                if (i > 0)
                {
                    _grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                }

                _grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0, GridUnitType.Auto) });
            }

            // A single item gets a star column so it fills the width.
            if (count == 1)
                _grid.ColumnDefinitions[0].Width = new GridLength(1, GridUnitType.Star);
        }

        for (int i = 0; i < count; i++)
        {
            Grid.SetColumn(_grid.Children[i] as FrameworkElement, i * 2);
        }
    }   
}
