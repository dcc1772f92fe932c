/*
 * Shows a green template for a provider status item whose Status is Active and a red one
 * otherwise; items of any other type go to the base selector.
 */
using System.Windows;
using System.Windows.Controls;
using Infrastructure.DataContract.Enum;
using Pharmacy.Presentation.ViewModel;

namespace Pharmacy.Presentation.Templates
{
    public class ProviderStatusIconStyleSelector : DataTemplateSelector
    {
        public DataTemplate StatusGreenTemplate { get; set; }
        public DataTemplate StatusRedTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            var status = item as ProviderStatusItemViewModel;

            if (status != null)
            {
                // Every status other than Active, including values added to ServerStatus later,
                // lands on the red template.
                return status.Status == ServerStatus.Active ? StatusGreenTemplate : StatusRedTemplate;
            }

            return base.SelectTemplate(item, container);
        }
    }
}
