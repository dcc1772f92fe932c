/*
 * Picks one of three alert templates for a pre-authorized refill item from its Severity value.
 * Values 1, 2 and 3 map to their own templates; any other value, a non-alert item, or design-mode
 * rendering gets Severity1Template, and a null item gets a new empty DataTemplate.
 */
using System.Windows;
using System.Windows.Controls;
using Infrastructure.WPF.Helpers;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.Presentation.Templates
{
    public class PreAuthorizedRefillInfoItemAlertTemplateSelector : DataTemplateSelector
    {
        public DataTemplate Severity1Template { get; set; }
        public DataTemplate Severity2Template { get; set; }
        public DataTemplate Severity3Template { get; set; }
        
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (UI.IsInDesignMode)
                return Severity1Template;
            // A fresh, empty template renders nothing, rather than returning null.
            if (item == null)
                return new DataTemplate();
            var alertItem = item as PreAuthorizedRefillInfoItemAlertDataContract;
            if (alertItem == null)
                return Severity1Template;
            switch (alertItem.Severity)
            {
                case 1:
                    return Severity1Template;
                case 2:
                    return Severity2Template;
                case 3:
                    return Severity3Template;
                default:
                    return Severity1Template;
            }
        }
    }
}
