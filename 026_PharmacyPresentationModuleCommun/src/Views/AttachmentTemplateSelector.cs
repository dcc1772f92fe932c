/*
 * Picks the WPF data template for each attachment item. Prescription items get
 * PrescriptionTemplate, other attachment contracts get FileTemplate, and any other item gets no
 * template.
 */
using System.Windows.Controls;
using System.Windows;
using Infrastructure.DataContract.Messaging.MailDataContract;
using Infrastructure.DataContract.Messaging.SecureMail;

namespace Pharmacy.Presentation.Module.Communications.Views
{
    public class AttachmentTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // The prescription check runs first, so a type matching both checks gets
            // PrescriptionTemplate.
            if (item is SecureMailPrescription)
            {
                return PrescriptionTemplate;
            }

            if (item is AttachmentDataContract)
            {
                return FileTemplate;
            }

            // Returning null makes WPF use its default presentation for the item.
            return null;
        }

        public DataTemplate PrescriptionTemplate { get; set; }

        public DataTemplate FileTemplate { get; set; }
    }
}
