/*
 * Forwards a CheckBox's Checked and Unchecked events to two bindable commands, each executed with
 * the shared CommandParameter. The handlers exist only between OnAttached and OnDetaching, so
 * nothing fires once the behavior is detached.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interactivity;

namespace Pharmacy.Presentation.Behaviors
{
  public class IsCheckedOrUncheckedBehavior : Behavior<CheckBox>
  {
    public static readonly DependencyProperty CheckedCommandProperty = 
      DependencyProperty.Register("CheckedCommand", typeof(ICommand), typeof(IsCheckedOrUncheckedBehavior), new PropertyMetadata(null));

    public static readonly DependencyProperty UncheckedCommandProperty =
      DependencyProperty.Register("UncheckedCommand", typeof(ICommand), typeof(IsCheckedOrUncheckedBehavior), new PropertyMetadata(null));

    /// <summary>
    /// The parameter is read when the event fires, so the current bound value is passed to
    /// whichever command runs.
    /// </summary>
    public static readonly DependencyProperty CommandParameterProperty = 
      DependencyProperty.Register("CommandParameter", typeof(object), typeof(IsCheckedOrUncheckedBehavior), new PropertyMetadata(null));

    public ICommand CheckedCommand
    {
      get { return (ICommand)GetValue(CheckedCommandProperty); }
      set { SetValue(CheckedCommandProperty, value); }
    }

    public ICommand UncheckedCommand
    {
      get { return (ICommand)GetValue(UncheckedCommandProperty); }
      set { SetValue(UncheckedCommandProperty, value); }
    }

    public object CommandParameter
    {
      get { return GetValue(CommandParameterProperty); }
      set { SetValue(CommandParameterProperty, value); }
    }

    protected override void OnAttached()
    {
      // Indeterminate is not handled, so a three-state box moving to null runs neither command.
      AssociatedObject.Checked += AssociatedObjectChecked;
      AssociatedObject.Unchecked += AssociatedObjectUnchecked;
    }

    void AssociatedObjectUnchecked(object sender, RoutedEventArgs e)
    {
      // Execute is called without checking CanExecute; an unset command makes the event do
      // nothing.
      if (UncheckedCommand != null)
        UncheckedCommand.Execute(CommandParameter);
    }

    void AssociatedObjectChecked(object sender, RoutedEventArgs e)
    {
      // The same rule holds as for Unchecked: no CanExecute check, and a null command is skipped.
      if (CheckedCommand != null)
        CheckedCommand.Execute(CommandParameter);
    }

    protected override void OnDetaching()
    {
      AssociatedObject.Checked -= AssociatedObjectChecked;
      AssociatedObject.Unchecked -= AssociatedObjectUnchecked;
    }
  }
}
