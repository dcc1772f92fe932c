/*
 * Raises routed events and adds or removes routed-event handlers on any DependencyObject, for
 * callers that do not know whether it is a UIElement or a ContentElement, since WPF declares these
 * members on each class separately. Each method tries UIElement first, then ContentElement; a null
 * target or any other kind of DependencyObject is silently ignored.
 */
using System.Windows;

namespace Pharmacy.Presentation.Module.Communications.UI
{
    public static class RoutedEventHelper
    {
        public static void RaiseEvent(DependencyObject target, RoutedEventArgs args)
        {
            if (target is UIElement)
            {
                (target as UIElement).RaiseEvent(args);
            }
            else if (target is ContentElement)
            {
                (target as ContentElement).RaiseEvent(args);
            }
        }

        public static void AddHandler(DependencyObject element, RoutedEvent routedEvent, System.Delegate handler)
        {
            UIElement uiElement = element as UIElement;
            if (uiElement != null)
            {
                uiElement.AddHandler(routedEvent, handler);
                return;
            }
            ContentElement contentElement = element as ContentElement;
            if (contentElement != null)
            {
                contentElement.AddHandler(routedEvent, handler);
            }
        }

        /// <summary>
        /// Removal only takes effect when the delegate equals one added for the same routed event;
        /// otherwise WPF leaves the handlers unchanged.
        /// </summary>
        public static void RemoveHandler(DependencyObject element, RoutedEvent routedEvent, System.Delegate handler)
        {
            UIElement uiElement = element as UIElement;
            if (uiElement != null)
            {
                uiElement.RemoveHandler(routedEvent, handler);
                return;
            }
            ContentElement contentElement = element as ContentElement;
            if (contentElement != null)
            {
                contentElement.RemoveHandler(routedEvent, handler);
            }
        }
    }
}
