/*
 * Closes a Popup when the associated button is clicked. The behavior can be declared directly in
 * markup, or added through the Install attached property: setting Install to true adds one
 * instance to the element's behavior collection, and setting it to false removes every instance.
 * On attach the behavior subscribes to Click. The popup is fetched through UI.GetAncestor<Popup>
 * on the first click and then cached, so later clicks reuse that same popup.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Interactivity;
using Infrastructure.WPF.Helpers;

namespace Infrastructure.WPF.Behaviors
{
    public class ClosePopupBehavior : Behavior<Button>
    {
        /// <summary>
        /// Lets a style or a plain attribute turn the behavior on without an Interaction.Behaviors
        /// block; the change callback does the adding and removing.
        /// </summary>
        public static readonly DependencyProperty InstallProperty =
            DependencyProperty.RegisterAttached("Install", typeof(bool), typeof(ClosePopupBehavior), new PropertyMetadata(false, PropertyChangedCallback));

        private Button _associatedButton;
        private Popup _parentPopup;

        protected override void OnAttached()
        {
            _associatedButton = AssociatedObject;
            _associatedButton.Click += AssociatedButtonClick;
        }

        private void AssociatedButtonClick(object sender, RoutedEventArgs e)
        {
            if(ParentPopup != null
               && ParentPopup.IsOpen)
            {
                // SetCurrentValue changes IsOpen without replacing a binding or style setter on
                // it, so a bound open flag stays connected after the popup closes.
                ParentPopup.SetCurrentValue(Popup.IsOpenProperty, false);
            }
        }

        /// <summary>
        /// The lookup is lazy, so it runs on the first click rather than when the behavior
        /// attaches. A null result is not cached, so the search runs again on each later click
        /// until it returns a popup.
        /// </summary>
        private Popup ParentPopup => _parentPopup ?? (_parentPopup = UI.GetAncestor<Popup>(_associatedButton));

        protected override void OnDetaching()
        {
            _associatedButton.Click -= AssociatedButtonClick;
        }

        private static void PropertyChangedCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            if(dependencyObject == null)
            {
                return;
            }

            if((bool)dependencyPropertyChangedEventArgs.NewValue)
            {
                var behaviors = Interaction.GetBehaviors(dependencyObject);
                // Prevents a second instance, and a second Click subscription, when Install is set
                // to true again.
                if(behaviors.OfType<ClosePopupBehavior>().Any() == false)
                {
                    behaviors.Add(new ClosePopupBehavior());
                }
            }
            else
            {
                var behaviors = Interaction.GetBehaviors(dependencyObject);
                // ToList copies the matches first, so removing them does not change the collection
                // while it is being enumerated.
                foreach(var behavior in behaviors.OfType<ClosePopupBehavior>().ToList())
                {
                    behaviors.Remove(behavior);
                }
            }
        }

        public static void SetInstall(UIElement element, bool value)
        {
            element.SetValue(InstallProperty, value);
        }

        public static bool GetInstall(UIElement element)
        {
            return (bool)element.GetValue(InstallProperty);
        }
    }
}
