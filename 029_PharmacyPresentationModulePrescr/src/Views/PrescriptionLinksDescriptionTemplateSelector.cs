using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Pharmacy.DataContract.Prescription.Enum;
using Pharmacy.Presentation.Module.Prescription.ViewModels;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
    /// <summary>
    /// Picks the order template for machinery-order links and the default template for everything
    /// else, including groups.
    /// </summary>
    public class PrescriptionLinksDescriptionTemplateSelector : DataTemplateSelector
    {
        public DataTemplate DefaultTemplate { get; set; }

        public DataTemplate OrderTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            PrescriptionLinksViewItemModel itemModel = null;

            // A group header takes the template of its first item; an empty group falls through to
            // the default.
            if (item is System.Windows.Data.CollectionViewGroup)
            {
                var group = item as System.Windows.Data.CollectionViewGroup;
                var firstGroupItem = group.Items.FirstOrDefault() as PrescriptionLinksViewItemModel;

                if (firstGroupItem != null)
                {
                    itemModel = firstGroupItem;
                }
            }

            var viewItemModel = item as PrescriptionLinksViewItemModel;

            if (viewItemModel != null)
            {
                itemModel = viewItemModel;
            }

            // Null or unrecognised items get DefaultTemplate, which returns null if left unset in
            // XAML.
            if (itemModel != null && itemModel.LinkType == PrescriptionLinkedType.Order)
            {
                return OrderTemplate;
            }

            return DefaultTemplate;
        }
    }
}
