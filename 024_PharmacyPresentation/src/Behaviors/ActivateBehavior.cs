/*
 * Brings the attached window to the foreground each time Activated turns true, first restoring it
 * if minimized, and sets Activated back to false whenever the window loses activation.
 */
using System.Windows;
using System.Windows.Interactivity;

namespace Pharmacy.Presentation.Behaviors
{
  public class ActivateBehavior : Behavior<Window>
  {
    public bool Activated
    {
      get { return (bool)GetValue(ActivatedProperty); }
      set { SetValue(ActivatedProperty, value); }
    }

    public static readonly DependencyProperty ActivatedProperty =
      DependencyProperty.Register("Activated", typeof(bool), typeof(ActivateBehavior), new PropertyMetadata(false, OnActivatedChanged));

    static void OnActivatedChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
    {
      var activateBehavior = (ActivateBehavior) dependencyObject; 
      // The callback also runs for the reset to false, which must do nothing.
      if (!activateBehavior.Activated) return;

      if (activateBehavior.AssociatedObject.WindowState == WindowState.Minimized) activateBehavior.AssociatedObject.WindowState = WindowState.Normal;
      activateBehavior.AssociatedObject.Activate();
    }

    protected override void OnAttached()
    {
      AssociatedObject.Deactivated += AssociatedObject_Deactivated;
    }

    protected override void OnDetaching()
    {
      AssociatedObject.Deactivated -= AssociatedObject_Deactivated;
    }

    void AssociatedObject_Deactivated(object sender, System.EventArgs e)
    {
      // The callback fires only when the value changes, so this reset is what lets a later true,
      // from code or a binding, activate the window again.
      Activated = false;
    }
  }
}
