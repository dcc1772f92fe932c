/*
 * When Apply is true on a button, pressing Return moves keyboard focus forward and then runs the
 * command of the element that had focus. ApplyChanged adds or removes the PreviewKeyDown handler,
 * and NavigationDirection (default Next) and NumberOfNextControl (default 1) are read at key time
 * from the focused element, so they take effect when set on that element.
 */
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace Pharmacy.Presentation.AttachedProperties;

public class MoveFocusToNextFocusableControl
{
    public static readonly DependencyProperty NavigationDirectionProperty =
        DependencyProperty.RegisterAttached("NavigationDirection",
            typeof(FocusNavigationDirection), typeof(MoveFocusToNextFocusableControl),
            new PropertyMetadata(FocusNavigationDirection.Next));

    public static readonly DependencyProperty NumberOfNextControlProperty =
       DependencyProperty.RegisterAttached("NumberOfNextControl",
           typeof(int), typeof(MoveFocusToNextFocusableControl),
           new PropertyMetadata(1));

    public static readonly DependencyProperty ApplyProperty =
        DependencyProperty.RegisterAttached("Apply", typeof(bool), typeof(MoveFocusToNextFocusableControl),
            new PropertyMetadata(false, ApplyChanged));

    public static FocusNavigationDirection GetNavigationDirection(DependencyObject obj)
    {
        return (FocusNavigationDirection)obj.GetValue(NavigationDirectionProperty);
    }

    public static void SetNavigationDirection(DependencyObject obj, FocusNavigationDirection value)
    {
        obj.SetValue(NavigationDirectionProperty, value);
    }

    public static int GetNumberOfNextControl(DependencyObject obj)
    {
        return (int)obj.GetValue(NumberOfNextControlProperty);
    }

    public static void SetNumberOfNextControl(DependencyObject obj, int value)
    {
        obj.SetValue(NumberOfNextControlProperty, value);
    }

    public static bool GetApply(DependencyObject obj)
    {
        return (bool)obj.GetValue(ApplyProperty);
    }

    public static void SetApply(DependencyObject obj, bool value)
    {
        obj.SetValue(ApplyProperty, value);
    }

    private static void ApplyChanged(DependencyObject dependencyObject,
        DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
    {
        if (dependencyObject is ButtonBase button)
        {
            // The callback fires only when the value changes, so setting true again does not add
            // the handler twice; false removes it.
            if (GetApply(button))
            {
                button.PreviewKeyDown += ControlOnPreviewKeyUp;
            }
            else
                button.PreviewKeyDown -= ControlOnPreviewKeyUp;
        }
    }

    private static void ControlOnPreviewKeyUp(object sender, KeyEventArgs keyEventArgs)
    {
        if (keyEventArgs.Key == Key.Return)
        {
            // uiElt keeps the element focused before any move, and the settings and command below
            // are taken from it.
            if (Keyboard.FocusedElement is UIElement uiElt)
            {
                var request = new TraversalRequest(GetNavigationDirection(uiElt));

                // Counts down from the configured number, and each pass moves from whatever is
                // focused now, so a value of 2 lands two controls ahead and 0 moves nothing.
                for (var i = GetNumberOfNextControl(uiElt); i != 0; --i)
                {
                    // Handled is set once any step succeeds, so ordinary handlers do not process
                    // this Return press further.
                    if ((Keyboard.FocusedElement as UIElement).MoveFocus(request))
                        keyEventArgs.Handled = true;
                }
             
                if (uiElt is ButtonBase buttonBase)
                {
                    var command = buttonBase.Command;
                    var commandParameter = buttonBase.CommandParameter;

                    // The command runs whether or not focus moved; when there is no command
                    // nothing happens.
                    command?.Execute(commandParameter);
                }
            }
        }
    }
}
