/*
 * Turns on the multi-selection attached flag of a named target element while the pointer is over
 * the associated element. Entering and every mouse move turn it on. Leaving turns it off only when
 * the pointer position really lies outside the element's bounds. The target is looked up by name
 * in the associated element's name scope on each event, so a name that resolves to nothing leaves
 * the flag unchanged.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Interactivity;
using Pharmacy.Presentation.Module.Communications.UI.AttachedProperties;

namespace Pharmacy.Presentation.Module.Communications.UI.Behaviors
{
    public class ChangeMultiSelectionEnabledBehavior : Behavior<FrameworkElement>
    {
        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.MouseEnter += AssociatedObjectMouseEnter;
            AssociatedObject.MouseLeave += AssociatedObjectMouseLeave;
            AssociatedObject.MouseMove += AssociatedObjectMouseMove;
        }

        [CustomPropertyValueEditor(CustomPropertyValueEditor.Element)]
        public object TargetElement { get; set; }

        void AssociatedObjectMouseMove(object sender, MouseEventArgs e)
        {
            SetSelection(true);
        }

        private void SetSelection(bool selection)
        {
            // The string form of TargetElement is used as the element name passed to FindName.
            var listbox = AssociatedObject.FindName(TargetElement.ToString()) as UIElement;

            if (listbox == null)
            {
                return;
            }
            ListboxProperties.SetIsMultiSelectionEnabled(listbox, selection);
        }

        void AssociatedObjectMouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                Point p = MouseUtilities.CorrectGetPosition(AssociatedObject);
                // Example: with an ActualWidth of 200, an X of 205 or -1 counts as outside and
                // disables selection, while an X of 150 within the height keeps it on.
                if (p.X > AssociatedObject.ActualWidth || p.Y > AssociatedObject.ActualHeight || p.X < 0 || p.Y < 0)
                {
                    SetSelection(false);
                }
            }
            catch
            {
                
            }
        }

        void AssociatedObjectMouseEnter(object sender, MouseEventArgs e)
        {
            SetSelection(true);
        }
    }
}
