/*
 * Registers an attached boolean Expand that any element can carry and bind in XAML, read through
 * GetExpand and written through SetExpand. The metadata passes only a change callback and no
 * default, so an unset value reads as false.
 */
using System.Windows;

namespace Pharmacy.Presentation.AttachedProperties;

public class GroupDashboardHeaderExpandAttachedProperty
{
    public static readonly DependencyProperty ExpandProperty =
                    DependencyProperty.RegisterAttached("Expand", typeof(bool),
                        typeof(GroupDashboardHeaderExpandAttachedProperty),
                        new PropertyMetadata(ExpandChanged));

    public static bool GetExpand(DependencyObject obj)
    {
        return (bool)obj.GetValue(ExpandProperty);
    }

    public static void SetExpand(DependencyObject obj, bool value)
    {
        obj.SetValue(ExpandProperty, value);
    }
    
    private static void ExpandChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
    {
    }
}
