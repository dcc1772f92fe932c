/*
 * Executes Command with a null parameter whenever the attached element raises Loaded, which
 * happens again each time the element leaves and re-enters the visual tree.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Interactivity;

namespace Pharmacy.Presentation.Behaviors
{
  public class FrameWorkElementLoadedBehavior : Behavior<FrameworkElement>
  {
    public static readonly DependencyProperty CommandProperty = 
      DependencyProperty.Register("Command", typeof(ICommand), typeof(FrameWorkElementLoadedBehavior), new PropertyMetadata(null));

    public ICommand Command
    {
      get { return (ICommand) GetValue(CommandProperty); }
      set { SetValue(CommandProperty, value); }
    }

    protected override void OnAttached()
    {
      AssociatedObject.Loaded += AssociatedObjectLoaded;
    }

    void AssociatedObjectLoaded(object sender, RoutedEventArgs e)
    {
      // CanExecute is not checked; an unset Command is skipped.
      if(Command != null) Command.Execute(null);
    }

    protected override void OnDetaching()
    {
      AssociatedObject.Loaded -= AssociatedObjectLoaded;
    }
  }
}
