/*
 * When IsEnabled is true on an element, any key other than a digit or an editing or arrow key
 * moves focus onward. Focus first goes to NextFocusableElement when one is set, then steps once
 * more with Next traversal from there, and the Space key is also swallowed.
 */
using System.Windows;
using System.Windows.Input;

namespace Pharmacy.Presentation.AttachedProperties;

public class TabToNextFieldOnStringInput
{
    public static readonly DependencyProperty NextFocusableElementProperty = DependencyProperty.RegisterAttached(
        "NextFocusableElement", typeof(object), typeof(TabToNextFieldOnStringInput),
        new PropertyMetadata(null));

    public static readonly DependencyProperty IsEnabledProperty =
        DependencyProperty.RegisterAttached("IsEnabled", typeof(bool),
            typeof(TabToNextFieldOnStringInput), new PropertyMetadata(OnIsTabEnabled));

    public static object GetNextFocusableElement(DependencyObject obj)
    {
        return obj.GetValue(NextFocusableElementProperty);
    }

    public static void SetNextFocusableElement(DependencyObject obj, object value)
    {
        obj.SetValue(NextFocusableElementProperty, value);
    }

    public static bool GetIsEnabled(DependencyObject obj)
    {
        return (bool)obj.GetValue(IsEnabledProperty);
    }

    public static void SetIsEnabled(DependencyObject obj, bool value)
    {
        obj.SetValue(IsEnabledProperty, value);
    }

    private static void OnIsTabEnabled(DependencyObject dependencyObject,
        DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
    {
        if (dependencyObject is FrameworkElement textBox)
        {
            // Removing first keeps at most one subscription however often the value is set;
            // removing a handler that was never added does nothing.
            textBox.PreviewKeyDown -= TextBoxPreviewKeyDown;
            if (dependencyPropertyChangedEventArgs.NewValue is true)
            {
                textBox.PreviewKeyDown += TextBoxPreviewKeyDown;
            }
        }
    }

    private static void TextBoxPreviewKeyDown(object sender, KeyEventArgs e)
    {
        if (e.Key == Key.Tab || e.Key == Key.Back || e.Key == Key.Delete || e.Key == Key.Right || e.Key == Key.Left ||
            e.Key == Key.Up || e.Key == Key.Down) return;
    
        else if (e.Key == Key.Space || (e.Key < Key.D0 || e.Key > Key.D9) && (e.Key < Key.NumPad0 || e.Key > Key.NumPad9))
        {
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }

            // Example: with NextFocusableElement set to field B, focus goes to B and the traversal
            // below then moves it to the element after B; with none set, it moves to the element
            // after the sender.
            if (GetNextFocusableElement(sender as DependencyObject) != null)
            {
                Keyboard.Focus(GetNextFocusableElement(sender as DependencyObject) as IInputElement);
            }

            if (Keyboard.FocusedElement is UIElement uiElt)
            {
                var request = new TraversalRequest(FocusNavigationDirection.Next);
                uiElt.MoveFocus(request);
            }
        }
    }
}
