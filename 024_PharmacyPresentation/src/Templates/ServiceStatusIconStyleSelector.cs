/*
 * Chooses a green or red status icon template for a service status row. Active gives
 * StatusGreenTemplate and every other ServiceStatus value gives StatusRedTemplate.
 */
using Infrastructure.DataContract.Enum;
using Pharmacy.Presentation.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace Pharmacy.Presentation.Templates
{
    public class ServiceStatusIconStyleSelector : DataTemplateSelector
    {
        public DataTemplate StatusGreenTemplate { get; set; }
        public DataTemplate StatusRedTemplate { get; set; }
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            ServiceStatusItemViewModel service = item as ServiceStatusItemViewModel;
            if (service != null)
            {
                if (service.Status == ServiceStatus.Active)
                {
                    return StatusGreenTemplate;
                }
                else
                {
                    return StatusRedTemplate;
                }
            }
            // Items of other types, including null, get the base DataTemplateSelector result,
            // which is null.
            return base.SelectTemplate(item, container);
        }
    }
}
