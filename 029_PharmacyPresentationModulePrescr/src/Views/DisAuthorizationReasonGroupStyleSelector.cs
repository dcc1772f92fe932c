/*
 * Chooses the style of each group header by the first item in the group. A
 * DisAuthorizationReasonViewModel whose Type is anything but All gets ReasonGroupStyle. Every
 * other case, including empty groups and items that are not groups, gets AuthorizationGroupStyle.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Pharmacy.Presentation.Module.Prescription.ViewModels;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
    public class DisAuthorizationReasonGroupStyleSelector : StyleSelector
    {
        public Style AuthorizationGroupStyle { get; set; }
        public Style ReasonGroupStyle { get; set; }
        public override Style SelectStyle(object item, DependencyObject container)
        {
            var groupItem = item as CollectionViewGroup;
            if (groupItem == null || groupItem.ItemCount == 0)
            {
                return AuthorizationGroupStyle;
            }

            // Only the first item is read, so the style assumes all items in a group share one
            // type.
            var viewModel = groupItem.Items[0] as DisAuthorizationReasonViewModel;
            if (viewModel != null && viewModel.Type != SubstanceAdministrationType.All)
            {
                return ReasonGroupStyle;
            }
            return AuthorizationGroupStyle;
        }
    }
}
