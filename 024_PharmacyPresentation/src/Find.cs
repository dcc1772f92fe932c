/*
 * Depth-first searches of WPF visual and logical trees that report the first matching descendant
 * to a callback and return whether one was found. The generic overloads match on the exact runtime
 * type, so an instance of a subclass of T does not count as a match.
 */
using System;
using System.Windows;
using System.Windows.Media;

namespace Pharmacy.Presentation
{
    public static class Find
    {
        public static bool FindVisualChild<T>(DependencyObject root, Action<T> matched) where T : class
        {                        
            return FindVisualChild(root, o => o.GetType() == typeof(T), o => { var match = o as T; if (match != null) matched(match); });
        }

        public static bool FindVisualChild(DependencyObject root, Func<DependencyObject, bool> matches, Action<DependencyObject> matched)
        {
            var located = false;
            if (root != null)
            {
                var childCount = VisualTreeHelper.GetChildrenCount(root);
                // Each child is tested before its own children, and the loop ends as soon as
                // anything below root has matched. Example: root has children A and C, and A's
                // child B matches; A is tested, B is found inside A, and C is never visited.
                for (int i = 0; (located == false) && (i < childCount); i++)
                {
                    var child = VisualTreeHelper.GetChild(root, i);

                    var matchedChild = matches(child);
                    if (matchedChild == true)
                        matched(child);

                    located = (matchedChild == true) || FindVisualChild(child, matches, matched);                    
                }
            }
            return located;
        }

        public static bool FindLogicalChild<T>(DependencyObject root, Action<T> matched) where T : class
        {            
            return FindLogicalChild(root, o => o.GetType() == typeof(T), o => { var match = o as T; if (match != null) matched(match); });
        }
        public static bool FindLogicalChild(DependencyObject root, Func<DependencyObject, bool> matches, Action<DependencyObject> matched)
        {
            var located = false;
            if (root != null)
            {
                // Logical children can include items that are not DependencyObjects, such as plain
                // strings, which are skipped. The break gives the same first-match stop as the
                // visual search.
                foreach (var o in LogicalTreeHelper.GetChildren(root))
                {
                    var child = o as DependencyObject;
                    if (child == null)
                        continue;

                    // Has Child Been Matched
                    var matchedChild = matches(child);
                    if (matchedChild == true)
                        matched(child);


                    // Has Any Child Been Matched
                    located = (matchedChild == true) || FindLogicalChild(child, matches, matched);
                    if (located == true)
                        break;
                }
            }
            return located;
        }        
    }
}
