using System;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Media;

namespace Infrastructure.WPF
{
    /// <summary>
    /// Brush looked up by key when the element reaches the resources that hold it (the module's
    /// resources may be loaded after the view), in the resource dictionary keyed ContainerKey where
    /// there is one. The key is ResourceKey, else the visual state the element shows while enabled,
    /// or VisualStateWhenDisabled while it is disabled.
    /// </summary>
    [MarkupExtensionReturnType(typeof(Brush))]
    public abstract class BrushAsync : MarkupExtension
    {
        /// <summary>
        /// The module whose resources hold the brush.
        /// </summary>
        public string ContainerKey { get; set; }

        public string ResourceKey { get; set; }

        public string VisualStateWhenEnabled { get; set; }

        public string VisualStateWhenDisabled { get; set; }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            var target = serviceProvider.GetService(typeof(IProvideValueTarget)) as IProvideValueTarget;
            var element = target?.TargetObject as FrameworkElement;
            var property = target?.TargetProperty as DependencyProperty;
            if (element == null || property == null)
            {
                return new DynamicResourceExtension(ResourceKey ?? VisualStateWhenEnabled).ProvideValue(serviceProvider);
            }

            // Looked up again once the element is in its tree and each time it is enabled or disabled.
            element.Loaded += (sender, e) => SetBrush(element, property);
            element.IsEnabledChanged += (sender, e) => SetBrush(element, property);

            return (object)FindBrush(element) ?? new DynamicResourceExtension(GetKey(element)).ProvideValue(serviceProvider);
        }

        private string GetKey(FrameworkElement element)
        {
            return !element.IsEnabled && VisualStateWhenDisabled != null ? VisualStateWhenDisabled : ResourceKey ?? VisualStateWhenEnabled;
        }

        private Brush FindBrush(FrameworkElement element)
        {
            var key = GetKey(element);
            var container = ContainerKey != null ? element.TryFindResource(ContainerKey) as ResourceDictionary : null;
            return (container != null && container.Contains(key) ? container[key] : element.TryFindResource(key)) as Brush;
        }

        private void SetBrush(FrameworkElement element, DependencyProperty property)
        {
            var brush = FindBrush(element);
            if (brush != null)
            {
                element.SetValue(property, brush);
            }
        }
    }

    /// <summary>
    /// Background brush: {shared:BackGroundBrushAsync ContainerKey='...', ResourceKey='...'}.
    /// </summary>
    public class BackGroundBrushAsync : BrushAsync
    {
    }

    /// <summary>
    /// Foreground brush: {shared:ForeGroundBrushAsync ContainerKey='...', ResourceKey='...'}.
    /// </summary>
    public class ForeGroundBrushAsync : BrushAsync
    {
    }
}
