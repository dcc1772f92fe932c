/*
 * Lets XAML close a window through a boolean binding: when the attached CloseWindow value on a
 * Window changes to true, the change callback closes that window. A false value, or the property
 * set on any other element, has no effect.
 */
using System;
using System.Windows;

namespace Pharmacy.Presentation.AttachedProperties;

public class CloseWindowAttachedProperty
{
    public static readonly DependencyProperty CloseWindowProperty =
                        DependencyProperty.RegisterAttached("CloseWindow",
                                                            typeof(bool), typeof(CloseWindowAttachedProperty),
                                                            new PropertyMetadata(false, OnCloseWindowChanged));

    public static bool GetCloseWindow(DependencyObject obj)
    {
        return (bool)obj.GetValue(CloseWindowProperty);
    }

    public static void SetCloseWindow(DependencyObject obj, bool value)
    {
        obj.SetValue(CloseWindowProperty, value);
    }

    private static void OnCloseWindowChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
    {
        // The callback runs only on an actual change, so the value must return to false before
        // another true can fire.
        if (Convert.ToBoolean(dependencyPropertyChangedEventArgs.NewValue))
        {
            if (dependencyObject is Window window)
            {
                window.Close();
            }
        }
    }
}
