using System.Windows;
using System.Windows.Controls;

namespace Infrastructure.WPF.ViewPortContentPanelControl
{
    /// <summary>
    /// Titled panel of a view port: HeaderContent above, the content below in a scroll viewer whose
    /// vertical bar is always shown when ForceScroll is set.
    /// </summary>
    public class ViewPortContentPanel : ContentControl
    {
        #region Dependency Properties

        public static readonly DependencyProperty HeaderContentProperty =
            DependencyProperty.Register("HeaderContent", typeof(object), typeof(ViewPortContentPanel),
            new PropertyMetadata(null));

        public static readonly DependencyProperty ContentControlVerticalAlignmentProperty =
            DependencyProperty.Register("ContentControlVerticalAlignment", typeof(VerticalAlignment), typeof(ViewPortContentPanel),
            new PropertyMetadata(VerticalAlignment.Top));

        public static readonly DependencyProperty ForceScrollProperty =
            DependencyProperty.Register("ForceScroll", typeof(bool), typeof(ViewPortContentPanel),
            new PropertyMetadata(false));

        #endregion

        /// <summary>
        /// Its own style key, so the theme's ContentControl template does not replace the default
        /// template below; an application style for ViewPortContentPanel still does.
        /// </summary>
        static ViewPortContentPanel()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ViewPortContentPanel), new FrameworkPropertyMetadata(typeof(ViewPortContentPanel)));
            TemplateProperty.OverrideMetadata(typeof(ViewPortContentPanel), new FrameworkPropertyMetadata(CreateDefaultTemplate()));
        }

        #region Properties

        public object HeaderContent
        {
            get { return GetValue(HeaderContentProperty); }
            set { SetValue(HeaderContentProperty, value); }
        }

        public VerticalAlignment ContentControlVerticalAlignment
        {
            get { return (VerticalAlignment)GetValue(ContentControlVerticalAlignmentProperty); }
            set { SetValue(ContentControlVerticalAlignmentProperty, value); }
        }

        public bool ForceScroll
        {
            get { return (bool)GetValue(ForceScrollProperty); }
            set { SetValue(ForceScrollProperty, value); }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Header on top, content in a scroll viewer filling the rest.
        /// </summary>
        private static ControlTemplate CreateDefaultTemplate()
        {
            var header = new FrameworkElementFactory(typeof(ContentPresenter));
            header.SetValue(DockPanel.DockProperty, Dock.Top);
            header.SetValue(ContentPresenter.ContentProperty, new TemplateBindingExtension(HeaderContentProperty));

            var content = new FrameworkElementFactory(typeof(ContentPresenter));
            content.SetValue(FrameworkElement.VerticalAlignmentProperty, new TemplateBindingExtension(ContentControlVerticalAlignmentProperty));

            var scrollViewer = new FrameworkElementFactory(typeof(ScrollViewer), "PART_ScrollViewer");
            scrollViewer.SetValue(ScrollViewer.HorizontalScrollBarVisibilityProperty, ScrollBarVisibility.Disabled);
            scrollViewer.SetValue(ScrollViewer.VerticalScrollBarVisibilityProperty, ScrollBarVisibility.Auto);
            scrollViewer.AppendChild(content);

            var root = new FrameworkElementFactory(typeof(DockPanel));
            root.SetValue(Panel.BackgroundProperty, new TemplateBindingExtension(BackgroundProperty));
            root.AppendChild(header);
            root.AppendChild(scrollViewer);

            var template = new ControlTemplate(typeof(ViewPortContentPanel)) { VisualTree = root };
            var forceScroll = new Trigger { Property = ForceScrollProperty, Value = true };
            forceScroll.Setters.Add(new Setter(ScrollViewer.VerticalScrollBarVisibilityProperty, ScrollBarVisibility.Visible, "PART_ScrollViewer"));
            template.Triggers.Add(forceScroll);
            return template;
        }

        #endregion
    }
}
