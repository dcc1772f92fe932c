/*
 * Collects the WPF elements around the mouse position that carry a non-blank Uid, ordered from the
 * innermost element outwards. When the pointer is directly over a FrameworkElement, the chain
 * comes from walking its visual parents upward. Otherwise it comes from descending from the main
 * window through the children that report IsMouseOver, pushed on a stack. Elements without a Uid
 * are still traversed but left out of the result.
 */
using System.Collections.Generic;
using System.Windows;

namespace Pharmacy.Presentation.HelpProvider
{
    public static class ContextSensitiveHelpHelper
    {
        public static IEnumerable<FrameworkElement> EnumerateHelpContext()
        {
            // DirectlyOver can be null or an IInputElement that is not a FrameworkElement; the
            // as-cast then yields null and control falls to the downward search from the main
            // window.
            FrameworkElement mousePointerElement = System.Windows.Input.Mouse.PrimaryDevice.DirectlyOver as FrameworkElement;

            if (mousePointerElement != null)
            {
                return EnumerateHelpContext(mousePointerElement);
            }
            else
            {
                // The stack is pushed from the window downwards and enumerates the last element
                // pushed first: for Window > Grid > Button under the mouse, all with Uids, the
                // result is Button, Grid, Window.
                Stack<FrameworkElement> elementStack = new Stack<FrameworkElement>();
                Window mainWindow = Application.Current.MainWindow;

                if (!string.IsNullOrWhiteSpace(mainWindow.Uid))
                    elementStack.Push(mainWindow);

                EnumerateMouseOverChildElements(mainWindow, (element) =>
                {
                    if (!string.IsNullOrWhiteSpace(element.Uid))
                        elementStack.Push(element);
                });

                return elementStack;
            }            
        }

        public static IEnumerable<FrameworkElement> EnumerateHelpContext(FrameworkElement firstElement)
        {
            List<FrameworkElement> elementList = new List<FrameworkElement>();

            if (!string.IsNullOrWhiteSpace(firstElement.Uid))
                elementList.Add(firstElement);

            EnumerateParentElements(firstElement, (element) =>
            {
                if (!string.IsNullOrWhiteSpace(element.Uid))
                    elementList.Add(element);
            });

            return elementList;                        
        }

        private static void EnumerateMouseOverChildElements(DependencyObject root, System.Action<FrameworkElement> callbackWhenFound)
        {
            int childCount = System.Windows.Media.VisualTreeHelper.GetChildrenCount(root);

            for (int i = 0; i < childCount; i++)
            {
                FrameworkElement child = System.Windows.Media.VisualTreeHelper.GetChild(root, i) as FrameworkElement;

                // Only the first hovered child is followed before the loop breaks, so at most one
                // element per tree level is reported.
                if (child != null && child.IsMouseOver)
                {
                    callbackWhenFound(child);
                    EnumerateMouseOverChildElements(child, callbackWhenFound); 
                    break;
                }
            }
        }

        private static void EnumerateParentElements(DependencyObject baseElement, System.Action<FrameworkElement> callbackWhenFound)
        {
            DependencyObject parentElement = System.Windows.Media.VisualTreeHelper.GetParent(baseElement);

            if (parentElement != null)
            {
                FrameworkElement frameworkParent = parentElement as FrameworkElement;

                // The upward walk stops at the first visual parent that is not a FrameworkElement,
                // so ancestors above it are never reported.
                if (frameworkParent != null)
                {
                    callbackWhenFound(frameworkParent);
                    EnumerateParentElements(frameworkParent, callbackWhenFound); 
                }
            }
        }
    }
}
