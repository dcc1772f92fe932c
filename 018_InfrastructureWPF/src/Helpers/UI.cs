using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Threading;

namespace Infrastructure.WPF.Helpers
{
    /// <summary>
    /// Helpers for the visual and logical trees (also as extension methods), the designer and the
    /// UI dispatcher.
    /// </summary>
    public static class UI
    {
        #region Fields

        private static bool? _isInDesignMode;

        #endregion

        #region Properties

        /// <summary>
        /// True when the code runs inside a XAML designer rather than the application.
        /// </summary>
        public static bool IsInDesignMode
        {
            get
            {
                if (!_isInDesignMode.HasValue)
                {
                    _isInDesignMode = (bool)DesignerProperties.IsInDesignModeProperty
                        .GetMetadata(typeof(DependencyObject)).DefaultValue;
                }

                return _isInDesignMode.Value;
            }
        }

        /// <summary>
        /// The application's dispatcher, or the current thread's one when no application runs.
        /// </summary>
        public static Dispatcher Dispatcher
        {
            get
            {
                return Application.Current != null ? Application.Current.Dispatcher : Dispatcher.CurrentDispatcher;
            }
        }

        #endregion

        #region Parents

        /// <summary>
        /// Walks up from child (logical parent first, then visual) to the first parent of type T;
        /// null when there is none.
        /// </summary>
        public static T TryFindParent<T>(this DependencyObject child) where T : DependencyObject
        {
            var parent = GetParentObject(child);
            while (parent != null)
            {
                if (parent is T found)
                {
                    return found;
                }

                parent = GetParentObject(parent);
            }

            return null;
        }

        /// <summary>
        /// Walks up the visual tree from element to the first ancestor of type T, crossing to the
        /// logical parent where the visual tree ends (from a popup's content to the popup).
        /// </summary>
        public static T GetAncestor<T>(this DependencyObject element) where T : DependencyObject
        {
            var current = element;
            while (current != null)
            {
                // The root of a popup's content has the popup as logical parent: the popup's own
                // visual tree ends there.
                DependencyObject parent = LogicalTreeHelper.GetParent(current) as Popup;
                if (parent == null && current is Visual)
                {
                    parent = VisualTreeHelper.GetParent(current);
                }

                current = parent ?? LogicalTreeHelper.GetParent(current);
                if (current is T found)
                {
                    return found;
                }
            }

            return null;
        }

        private static DependencyObject GetParentObject(DependencyObject child)
        {
            if (child == null)
            {
                return null;
            }

            if (child is ContentElement contentElement)
            {
                var parent = ContentOperations.GetParent(contentElement);
                if (parent != null)
                {
                    return parent;
                }

                return (contentElement as FrameworkContentElement)?.Parent;
            }

            if (child is FrameworkElement frameworkElement && frameworkElement.Parent != null)
            {
                return frameworkElement.Parent;
            }

            return child is Visual ? VisualTreeHelper.GetParent(child) : null;
        }

        #endregion

        #region Descendants

        /// <summary>
        /// The first descendant of type T, depth first; null when there is none.
        /// </summary>
        public static T GetVisualDescendent<T>(this DependencyObject element) where T : DependencyObject
        {
            return GetVisualDescendents<T>(element).FirstOrDefault();
        }

        /// <summary>
        /// Every descendant of type T in the visual tree below element, depth first.
        /// </summary>
        public static IEnumerable<T> GetVisualDescendents<T>(this DependencyObject element) where T : DependencyObject
        {
            if (element == null || !(element is Visual))
            {
                yield break;
            }

            var count = VisualTreeHelper.GetChildrenCount(element);
            for (var i = 0; i < count; i++)
            {
                var child = VisualTreeHelper.GetChild(element, i);
                if (child is T found)
                {
                    yield return found;
                }

                foreach (var descendant in GetVisualDescendents<T>(child))
                {
                    yield return descendant;
                }
            }
        }

        #endregion
    }
}
