using System;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Media;

namespace Infrastructure.WPF
{
    /// <summary>
    /// Brush looked up by key when the element reaches the resources that hold it (the module's
    /// resources may be loaded after the view), as a DynamicResource would. The key is ResourceKey,
    /// else the visual state the element shows while enabled.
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
            return new DynamicResourceExtension(ResourceKey ?? VisualStateWhenEnabled).ProvideValue(serviceProvider);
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
