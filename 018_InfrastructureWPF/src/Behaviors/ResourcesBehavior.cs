/*
 * Assigns a ResourceDictionary to a FrameworkElement's Resources through an attached dependency
 * property. This lets it be set where only dependency properties are accepted, such as a style
 * setter or a binding, because Resources itself is a plain CLR property. The change callback
 * copies the new value straight into Resources. The metadata flags request a new measure, arrange
 * and render for the element and its parent, so the layout reflects the new resources.
 */
using System.Windows;

namespace Infrastructure.WPF.Behaviors
{
    public class ResourcesBehavior
    {
        /// <summary>
        /// Defaults to null, so the callback runs only once a dictionary is actually assigned.
        /// </summary>
        public static readonly DependencyProperty ResourcesProperty =
            DependencyProperty.RegisterAttached("Resources", typeof(ResourceDictionary), typeof(ResourcesBehavior),
                                                new FrameworkPropertyMetadata(default(ResourceDictionary),
                                                                              FrameworkPropertyMetadataOptions.AffectsMeasure
                                                                              | FrameworkPropertyMetadataOptions.AffectsArrange
                                                                              | FrameworkPropertyMetadataOptions.AffectsParentMeasure
                                                                              | FrameworkPropertyMetadataOptions.AffectsParentArrange
                                                                              | FrameworkPropertyMetadataOptions.AffectsRender,
                                                                              OnResourcesPropertyChanged));

        public static ResourceDictionary GetResources(DependencyObject target)
        {
            return (ResourceDictionary)target.GetValue(ResourcesProperty);
        }

        public static void SetResources(DependencyObject target, ResourceDictionary value)
        {
            target.SetValue(ResourcesProperty, value);
        }

        private static void OnResourcesPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            if(!(sender is FrameworkElement element))
            {
                return;
            }

            // This replaces the element's whole dictionary rather than merging into it, so
            // resources the element held before are no longer reachable through Resources.
            element.Resources = (ResourceDictionary)e.NewValue;
        }
    }
}
