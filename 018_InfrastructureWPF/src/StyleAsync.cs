using System;
using System.Windows;
using System.Windows.Markup;

namespace Infrastructure.WPF
{
    /// <summary>
    /// Style looked up by ResourceKey when the element reaches the resources that hold it (the
    /// module's resources may be loaded after the view), as a DynamicResource would.
    /// </summary>
    [MarkupExtensionReturnType(typeof(Style))]
    public class StyleAsync : MarkupExtension
    {
        public string ResourceKey { get; set; }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return new DynamicResourceExtension(ResourceKey).ProvideValue(serviceProvider);
        }
    }
}
