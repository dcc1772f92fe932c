/*
 * Chooses the status icon template for Rx list rows. Designer previews and rows that are not
 * LastServiceTreeItemViewModel get RenewDoneDataTemplate, and only last-service rows go on to the
 * base selector.
 */
using System.Windows;
using Infrastructure.WPF.Helpers;
using Pharmacy.Presentation.Module.Prescription.ViewModels.RxList;
using Pharmacy.Presentation.Templates;

namespace Pharmacy.Presentation.Module.Prescription.Views.RxListProvinceControls.Provinces
{
    public class RxStatusIconTemplateSelector : RxStatusIconTemplateBaseSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (UI.IsInDesignMode)
            {
                return RenewDoneDataTemplate;
            }

            if (item is null)
            {
                // An empty DataTemplate renders nothing, so a null item shows no icon instead of
                // the renew-done one.
                return new DataTemplate();
            }

            if (item is not LastServiceTreeItemViewModel)
            {
                return RenewDoneDataTemplate;
            }

            return base.SelectTemplate(item, container);
        }
    }
}
