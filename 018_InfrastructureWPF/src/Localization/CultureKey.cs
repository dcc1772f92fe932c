using System;
using System.Windows;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/winfx/2006/xaml/presentation", "Infrastructure.WPF.Localization")]

namespace Infrastructure.WPF.Localization
{
    /// <summary>
    /// Text of the current culture looked up by ResourceKey: {CultureKey ResourceKey='...'}. On a
    /// dependency property it follows the resources as a DynamicResource would (a language change
    /// swaps the dictionary); elsewhere (a binding's StringFormat) it takes the text found now.
    /// </summary>
    [MarkupExtensionReturnType(typeof(string))]
    public class CultureKey : MarkupExtension
    {
        public string ResourceKey { get; set; }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            var target = serviceProvider.GetService(typeof(IProvideValueTarget)) as IProvideValueTarget;
            if (target?.TargetProperty is DependencyProperty)
                return new DynamicResourceExtension(ResourceKey).ProvideValue(serviceProvider);

            return Application.Current?.TryFindResource(ResourceKey) as string;
        }
    }
}
