/*
 * Gives keyboard focus to ElementToFocus each time the attached SmartPopup raises IsOpenChanged
 * while it is open.
 */
using System.Windows;
using System.Windows.Interactivity;

namespace Pharmacy.Presentation.Behaviors
{
  public class FocusOnLoadBehavior : Behavior<Infrastructure.WPF.SmartPopupControl.SmartPopup>
  {
    public static readonly DependencyProperty ElementToFocusProperty = DependencyProperty.Register("ElementToFocus", typeof(FrameworkElement), typeof(FocusOnLoadBehavior), new PropertyMetadata(null));

    public FrameworkElement ElementToFocus
    {
      get { return (FrameworkElement)GetValue(ElementToFocusProperty); }
      set { SetValue(ElementToFocusProperty, value); }
    }

    protected override void OnAttached()
    {
      AssociatedObject.IsOpenChanged += AssociatedObjectIsOpenChanged;
    }

    void AssociatedObjectIsOpenChanged(object sender, RoutedEventArgs e)
    {
      // The event also fires on closing, so IsOpen is checked; if ElementToFocus is unset, nothing
      // happens.
      if (AssociatedObject.IsOpen && ElementToFocus != null)
      {
        ElementToFocus.Focus();
      }
    }

    protected override void OnDetaching()
    {
      // Unsubscribing here stops a detached behavior from moving focus on later openings.
      AssociatedObject.IsOpenChanged -= AssociatedObjectIsOpenChanged;
    }
  }
}
