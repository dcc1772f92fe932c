/*
 * Lets a Control run an attached Command, with its attached CommandParameter, on double click.
 * CommandChanged subscribes the handler when a command first appears and unsubscribes it when the
 * command is cleared. The static _lastControl, shared by all controls, keeps nested controls that
 * both carry a command from running twice for one double click.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Pharmacy.Presentation.Behaviors;

public class MouseDoubleClickBehavior
{
    private static Control _lastControl;

    public static DependencyProperty CommandProperty = DependencyProperty.RegisterAttached(
        "Command",
        typeof(ICommand),
        typeof(MouseDoubleClickBehavior),
        new UIPropertyMetadata(CommandChanged));

    public static DependencyProperty CommandParameterProperty = DependencyProperty.RegisterAttached(
        "CommandParameter",
        typeof(object),
        typeof(MouseDoubleClickBehavior),
        new UIPropertyMetadata(null));

    public static void SetCommand(DependencyObject target, ICommand value)
    {
        target.SetValue(CommandProperty, value);
    }

    public static void SetCommandParameter(DependencyObject target, object value)
    {
        target.SetValue(CommandParameterProperty, value);
    }

    public static object GetCommandParameter(DependencyObject target)
    {
        return target.GetValue(CommandParameterProperty);
    }

    private static void CommandChanged(DependencyObject target, DependencyPropertyChangedEventArgs e)
    {
        if (target is Control control)
        {
            // Only null-to-value and value-to-null changes touch the subscription; swapping
            // commands keeps the one handler, which reads the current command at click time.
            if (e.NewValue != null && e.OldValue == null)
                control.MouseDoubleClick += OnMouseDoubleClick;
            else if (e.NewValue == null && e.OldValue != null)
                control.MouseDoubleClick -= OnMouseDoubleClick;
        }
    }

    private static void OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
    {
        if (sender is not Control control) return;

        // If the control handled last lies inside this one, this is the outer control seeing the
        // same double click after the inner one, so it is skipped but still recorded.
        if ((_lastControl != null)
            && _lastControl != control
            && _lastControl.IsDescendantOf(control))
        {
            _lastControl = control;
            return;
        }

        _lastControl = control;

        var command = (ICommand)control.GetValue(CommandProperty);
        var commandParameter = control.GetValue(CommandParameterProperty);
        command.Execute(commandParameter);

        e.Handled = true;
    }
}
