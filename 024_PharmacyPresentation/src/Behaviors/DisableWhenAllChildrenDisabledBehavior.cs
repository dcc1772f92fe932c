/*
 * On load, binds the drop-down button's IsEnabled to a MultiBinding over the IsEnabled of each
 * MenuItem in its drop-down Menu, combined by OrConverter.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Interactivity;
using Infrastructure.WPF.Converters;
using Xceed.Wpf.Toolkit;

namespace Pharmacy.Presentation.Behaviors
{
  public class DisableWhenAllChildrenDisabledBehavior : Behavior<DropDownButton>
  {
    protected override void OnAttached()
    {
      base.OnAttached();
      AssociatedObject.Loaded += Loaded;
    }

    void Loaded(object sender, RoutedEventArgs e)
    {
      var multiBinding = new MultiBinding { Converter = new OrConverter() };

      var contextMenu = AssociatedObject.DropDownContent as Menu;
      // If the drop-down content is anything other than a Menu, IsEnabled stays unbound.
      if (contextMenu != null)
      {
        BindChildren(contextMenu, multiBinding);
        AssociatedObject.SetBinding(UIElement.IsEnabledProperty, multiBinding);
      }
    }

    void BindChildren(UIElement element, MultiBinding mb)
    {
      var menu = element as Menu;
      if (menu != null)
      {
        // Only the Menu's direct items are bound; the sub-items of a MenuItem are not visited.
        foreach (UIElement child in menu.Items)
        {
          BindChildren(child, mb);
        }
        return;
      }

      var item = element as MenuItem;

      if (item != null)
      {
        var binding = new Binding(UIElement.IsEnabledProperty.Name) { Source = item };
        mb.Bindings.Add(binding);
        // Items without a DataContext are given the button's; items that already have one keep it.
        if (item.DataContext == null)
        {
          item.DataContext = AssociatedObject.DataContext;
        }
      }
    }
  }
}
