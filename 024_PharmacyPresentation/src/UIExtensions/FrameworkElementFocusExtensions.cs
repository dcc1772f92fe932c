using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

namespace Pharmacy.Presentation.UIExtensions
{
    /// <summary>
    /// Focus helpers for framework elements.
    /// </summary>
    public static class FrameworkElementFocusExtensions
    {
        /// <summary>
        /// Gives the element the keyboard focus; an element not loaded yet gets it once loaded.
        /// </summary>
        public static void SetFocus(this FrameworkElement element)
        {
            if (element == null)
                return;

            if (element.IsLoaded)
            {
                element.Focus();
                Keyboard.Focus(element);
            }
            else
            {
                RoutedEventHandler onLoaded = null;
                onLoaded = (sender, args) =>
                {
                    element.Loaded -= onLoaded;
                    element.Dispatcher.BeginInvoke(DispatcherPriority.ContextIdle, (Action)delegate
                    {
                        element.Focus();
                        Keyboard.Focus(element);
                    });
                };
                element.Loaded += onLoaded;
            }
        }
    }
}
