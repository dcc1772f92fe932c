using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace Infrastructure.WPF.Helpers
{
    /// <summary>
    /// Searches of the visual tree and positions of elements; one shared instance.
    /// </summary>
    public class VisualHelper : IVisualHelper
    {
        private static readonly Lazy<VisualHelper> Lazy = new Lazy<VisualHelper>(() => new VisualHelper());

        public static VisualHelper Instance => Lazy.Value;

        /// <summary>
        /// The first descendant of type T, depth first; null when there is none.
        /// </summary>
        public T GetVisualChild<T>(Visual parent) where T : Visual
        {
            return UI.GetVisualDescendent<T>(parent);
        }

        /// <summary>
        /// The descendants of type T, depth first. Below a match the search goes on only when
        /// exploreAllChild is true.
        /// </summary>
        public IEnumerable<T> FindVisualChildren<T>(DependencyObject obj, bool exploreAllChild = false) where T : DependencyObject
        {
            if (obj == null || !(obj is Visual))
            {
                yield break;
            }

            for (var i = 0; i < VisualTreeHelper.GetChildrenCount(obj); i++)
            {
                var child = VisualTreeHelper.GetChild(obj, i);
                var found = child as T;
                if (found != null)
                {
                    yield return found;
                }

                if (found == null || exploreAllChild)
                {
                    foreach (var descendant in FindVisualChildren<T>(child, exploreAllChild))
                    {
                        yield return descendant;
                    }
                }
            }
        }

        public T TryFindParent<T>(DependencyObject child) where T : DependencyObject
        {
            return UI.TryFindParent<T>(child);
        }

        /// <summary>
        /// Top-left corner of element in the coordinates of parentElement, one of its ancestors.
        /// </summary>
        public Point GetRelativePosition(Visual element, Visual parentElement)
        {
            return element.TransformToAncestor(parentElement).Transform(new Point(0, 0));
        }

        public Rect GetScreenRect(FrameworkElement element)
        {
            var topLeft = element.PointToScreen(new Point(0, 0));
            var bottomRight = element.PointToScreen(new Point(element.ActualWidth, element.ActualHeight));
            return new Rect(topLeft, bottomRight);
        }
    }
}
