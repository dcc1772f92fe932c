using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Infrastructure.WPF.Extension
{
    /// <summary>
    /// Extensions of the canvases built for printing and print preview.
    /// </summary>
    public static class CanvasExtension
    {
        /// <summary>
        /// Releases what a canvas holds once it has been printed or previewed: the sources of its
        /// images, its children, its background and its merged resources, so their memory can be
        /// reclaimed even while the canvas itself is still referenced.
        /// </summary>
        public static void DisposeCanvas(this Canvas canvas)
        {
            if (canvas == null)
            {
                return;
            }

            ReleaseElement(canvas);
            canvas.Resources.MergedDictionaries.Clear();
            canvas.UpdateLayout();
        }

        private static void ReleaseElement(DependencyObject element)
        {
            foreach (var child in LogicalTreeHelper.GetChildren(element).OfType<DependencyObject>().ToList())
            {
                ReleaseElement(child);
            }

            switch (element)
            {
                case Image image:
                    image.Source = null;
                    break;
                case Panel panel:
                    panel.Children.Clear();
                    panel.Background = null;
                    break;
                case ContentControl contentControl:
                    contentControl.Content = null;
                    break;
                case Border border:
                    border.Child = null;
                    border.Background = null;
                    break;
            }
        }
    }
}
