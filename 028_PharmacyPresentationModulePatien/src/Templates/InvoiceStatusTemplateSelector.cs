/*
 * Chooses an invoice template for an item that is expected to be a boxed ARInvoiceStatus value.
 * Open, Paid and Canceled each get their own template, and anything else gets
 * NoInvoiceDataTemplate.
 */
using System.Windows;
using System.Windows.Controls;
using Pharmacy.DataContract.AR.Enum;

namespace Pharmacy.Presentation.Module.Patient.Templates
{
    public class InvoiceStatusTemplateSelector : DataTemplateSelector
    {
        public DataTemplate NoInvoiceDataTemplate
        {
            get;
            set;
        }

        public DataTemplate OpenInvoiceDataTemplate
        {
            get;
            set;
        }

        public DataTemplate PaidInvoiceDataTemplate
        {
            get;
            set;
        }

        public DataTemplate CanceledInvoiceDataTemplate
        {
            get;
            set;
        }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // A null item returns a new empty DataTemplate, not NoInvoiceDataTemplate.
            if (item == null)
            {
                return new DataTemplate();
            }

            // The nullable cast gives null for anything that is not a boxed ARInvoiceStatus, such
            // as a view model or a string, so those items reach the final return.
            var invoiceStatus = item as ARInvoiceStatus?;
            if (invoiceStatus.HasValue)
            {
                switch (invoiceStatus.Value)
                {
                    case ARInvoiceStatus.Open:
                        return OpenInvoiceDataTemplate;
                    case ARInvoiceStatus.Paid:
                        return PaidInvoiceDataTemplate;
                    case ARInvoiceStatus.Canceled:
                        return CanceledInvoiceDataTemplate;
                    // Enum values other than the three named ones are treated like having no
                    // invoice.
                    default:
                        return NoInvoiceDataTemplate;
                }
            }
            return NoInvoiceDataTemplate;
        }
    }
}
