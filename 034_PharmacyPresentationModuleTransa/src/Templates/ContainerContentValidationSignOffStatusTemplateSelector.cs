/*
 * Chooses the status image template an items control shows for an AR detail row, based on that
 * row's container content validation sign-off status. Each of the three known statuses maps to its
 * own settable template property, typically assigned in XAML. A null item, an item that is not an
 * ARDetailViewModel, or any other enum value gets a new empty DataTemplate, so nothing is drawn.
 */
using Pharmacy.DataContract.AR.Enum;
using Pharmacy.Presentation.Module.Transaction.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Transaction.Templates
{
    public class ContainerContentValidationSignOffStatusTemplateSelector : DataTemplateSelector
    {
        #region Properties

        public DataTemplate NotSignedStatusImageTemplate { get; set; }

        public DataTemplate SignedStatusImageTemplate { get; set; }

        public DataTemplate SignOffNotRequiredStatusImageTemplate { get; set; }

        #endregion

        #region Override

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (item == null)
            {
                return new DataTemplate();
            }

            ARDetailViewModel viewModel = item as ARDetailViewModel;
            if (viewModel == null)
            {
                return new DataTemplate();
            }

            switch (viewModel.ContainerContentValidationSignOffStatus)
            {
                case ARDetailSignedMode.NotRequired:
                    return SignOffNotRequiredStatusImageTemplate;

                case ARDetailSignedMode.Signed:
                    return SignedStatusImageTemplate;

                case ARDetailSignedMode.Unsigned:
                    return NotSignedStatusImageTemplate;

                // Any enum value outside the three handled cases lands here and renders nothing
                // instead of throwing.
                default:
                    return new DataTemplate();
            }
        }

        #endregion
    }
}
