/*
 * Declares visual-tree helpers that find one or many children of a type or the nearest parent of a
 * type, and that measure an element's position relative to a parent or as a rectangle on screen.
 */
using System.Windows;
using System.Windows.Media;
using System.Collections.Generic;

namespace Infrastructure.WPF.Helpers
{
    public interface IVisualHelper
    {
        T GetVisualChild<T>(Visual parent) where T : Visual;
        IEnumerable<T> FindVisualChildren<T>(DependencyObject obj, bool exploreAllChild = false) where T : DependencyObject;
        T TryFindParent<T>(DependencyObject child) where T : DependencyObject;
        Point GetRelativePosition(Visual element, Visual parentElement);
        Rect GetScreenRect(FrameworkElement element);
    }
}
