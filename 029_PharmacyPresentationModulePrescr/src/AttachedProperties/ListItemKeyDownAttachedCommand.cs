/*
 * Lets a WPF list row report Right and Left arrow presses as an expand or collapse command.
 * Binding an ICommand to the attached KeyDownCommand property on a ListViewItem hooks that item's
 * KeyDown event, and clearing the value unhooks it. On an arrow key, the handler reads the command
 * back from the same item and executes it with true for Right and false for Left.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Pharmacy.Presentation.Module.Prescription.AttachedProperties
{
    public class ListItemKeyDownAttachedCommand
    {
        public static readonly DependencyProperty KeyDownCommandProperty =
            DependencyProperty.RegisterAttached("KeyDownCommand", typeof(ICommand),
                typeof(ListItemKeyDownAttachedCommand), new PropertyMetadata(null, KeyDownCommandChanged));

        public static ICommand GetKeyDownCommand(DependencyObject obj)
        {
            return (ICommand) obj.GetValue(KeyDownCommandProperty);
        }

        public static void SetKeyDownCommand(DependencyObject obj, ICommand value)
        {
            obj.SetValue(KeyDownCommandProperty, value);
        }

        /// <summary>
        /// Only ListViewItem targets are wired; on any other element the property is stored but no
        /// key handling happens.
        /// </summary>
        private static void KeyDownCommandChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = d as ListViewItem;

            if (control != null)
                if (e.NewValue != null)
                    control.KeyDown += ListViewItem_KeyDown;
                else
                    control.KeyDown -= ListViewItem_KeyDown;
        }

        private static void ListViewItem_KeyDown(object sender, KeyEventArgs e)
        {
            // The key is marked handled before the command is checked, so the arrow never reaches
            // the default list navigation, even when no command is set or CanExecute(null) is
            // false.
            if ((e.IsDown && e.Key == Key.Right) || e.Key == Key.Left)
            {
                e.Handled = true;
                var command = GetKeyDownCommand(sender as DependencyObject);
                if (command != null)
                    if (command.CanExecute(null))
                    {
                        var expanded = e.Key == Key.Right;
                        command.Execute(expanded);
                    }
            }
        }
    }
}
