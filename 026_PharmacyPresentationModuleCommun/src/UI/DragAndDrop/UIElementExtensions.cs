/*
 * Runs a callback once when an element goes away. The trigger is the element's Unloaded event if
 * it is a FrameworkElement, or the start of its dispatcher's shutdown, whichever comes first. Both
 * handlers unsubscribe before the callback runs, so it runs at most once.
 */
using System;
using System.Windows;
using System.Windows.Threading;

namespace Pharmacy.Presentation.Module.Communications.UI.DragAndDrop
{
    public static class UIElementExtensions
    {
        public static void ExecuteWhenUnloaded(this UIElement element, Action action)
        {
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }

            // Both delegates start as null so that each lambda can capture both of them and remove
            // them later.
            RoutedEventHandler elementOnUnloaded = null;
            EventHandler dispatcherOnShutdownStarted = null;

            elementOnUnloaded = (sender, args) => performExecution(element, dispatcherOnShutdownStarted, elementOnUnloaded, action);
            dispatcherOnShutdownStarted = (sender, args) => performExecution(element, dispatcherOnShutdownStarted, elementOnUnloaded, action);

            var frameworkElement = element as FrameworkElement;
            if (frameworkElement != null)
            {
                frameworkElement.Unloaded += elementOnUnloaded;
            }

            // A plain UIElement has no Unloaded event, so for it only dispatcher shutdown triggers
            // the action.
            element.Dispatcher.ShutdownStarted += dispatcherOnShutdownStarted;
        }


        private static void performExecution(UIElement element,
                                            EventHandler dispatcherOnShutdownStarted,
                                            RoutedEventHandler elementOnUnloaded,
                                            Action action)
        {
            var frameworkElement = element as FrameworkElement;
            if (frameworkElement != null)
            {
                frameworkElement.Unloaded -= elementOnUnloaded;
            }
            
            // Unsubscribing happens before action() runs, so even an action that throws leaves no
            // handler that could fire it again.
            element.Dispatcher.ShutdownStarted -= dispatcherOnShutdownStarted;
            action();
        }
    }
}
