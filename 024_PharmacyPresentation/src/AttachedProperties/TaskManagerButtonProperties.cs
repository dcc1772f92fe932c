/*
 * Declares three string attached properties, ActiveCaption, IdleCaption and AlertCaption, that any
 * element can carry and that are read back through the getters or XAML bindings. None has a change
 * callback, so setting one only stores the text.
 */
using System.Windows;

namespace Pharmacy.Presentation.AttachedProperties;

public static class TaskManagerButtonProperties
{
    /// <summary>
    /// These constants are the very names passed to RegisterAttached, so code that refers to a
    /// property by name can use them instead of repeating the literal.
    /// </summary>
    public const string ActiveCaptionPropertyName = "ActiveCaption";
    public const string IdleCaptionPropertyName = "IdleCaption";
    public const string AlertCaptionPropertyName = "AlertCaption";

    /// <summary>
    /// The empty-string default means a getter returns "" rather than null on an element where the
    /// caption was never set.
    /// </summary>
    public static readonly DependencyProperty ActiveCaptionProperty = DependencyProperty.RegisterAttached(
        ActiveCaptionPropertyName, typeof(string), typeof(TaskManagerButtonProperties), new FrameworkPropertyMetadata(""));

    public static readonly DependencyProperty IdleCaptionProperty = DependencyProperty.RegisterAttached(
        IdleCaptionPropertyName, typeof(string), typeof(TaskManagerButtonProperties), new FrameworkPropertyMetadata(""));

    public static readonly DependencyProperty AlertCaptionProperty = DependencyProperty.RegisterAttached(
        AlertCaptionPropertyName, typeof(string), typeof(TaskManagerButtonProperties), new FrameworkPropertyMetadata(""));

    public static string GetActiveCaption(DependencyObject obj)
    {
        return (string)obj.GetValue(ActiveCaptionProperty);
    }

    public static void SetActiveCaption(DependencyObject obj, string value)
    {
        obj.SetValue(ActiveCaptionProperty, value);
    }

    public static string GetIdleCaption(DependencyObject obj)
    {
        return (string)obj.GetValue(IdleCaptionProperty);
    }

    public static void SetIdleCaption(DependencyObject obj, string value)
    {
        obj.SetValue(IdleCaptionProperty, value);
    }

    public static string GetAlertCaption(DependencyObject obj)
    {
        return (string)obj.GetValue(AlertCaptionProperty);
    }

    public static void SetAlertCaption(DependencyObject obj, string value)
    {
        obj.SetValue(AlertCaptionProperty, value);
    }
}
