/*
 * Picks the row template for the service history tree from the item's view model type and its
 * prescription data. Placeholder rows get PlaceholderTemplate. Last-service rows and history rows
 * both check first for an administrative service. After that, last-service rows use the dis
 * template only in Prince Edward Island, and history rows use the refilled-out template for
 * outgoing transfers. Any other item, including null, falls back to CommonPrescriptionTemplate.
 */
using System.Windows;
using System.Windows.Controls;
using Infrastructure.DataContract.Enum;
using Pharmacy.Presentation.Module.Prescription.ViewModels.RxList;
using PrescriptionAttribute = Infrastructure.DataContract.Enum.PrescriptionAttribute;

namespace Pharmacy.Presentation.Module.Prescription.Views.RxListProvinceControls.Provinces
{
    public class ServiceHistoryTemplateSelector : DataTemplateSelector
    {
        public DataTemplate PlaceholderTemplate { get; set; }

        public DataTemplate CommonPrescriptionTemplate { get; set; }

        public DataTemplate AdministrativeServiceTemplate { get; set; }

        public DataTemplate CommonRefilledOutPrescriptionTemplate { get; set; }

        public DataTemplate CommonRefilledPrescriptionTemplate { get; set; }

        public DataTemplate CommonDisPrescriptionTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (item is PlaceholderTreeItemViewModel)
            {
                return PlaceholderTemplate;
            }
            else if (item is LastServiceTreeItemViewModel)
            {
                // The cast to ViewModel.ServiceTreeItemViewModel requires
                // LastServiceTreeItemViewModel to derive from it; otherwise it throws
                // InvalidCastException.
                if (((ViewModel.ServiceTreeItemViewModel)item).PrescriptionAttribute == PrescriptionAttribute.AdministrativeService)
                {
                    return AdministrativeServiceTemplate;
                }
                else if ((item as DisPrescriptionServiceTreeItemViewModel) is { } disService &&
                         disService.Province == EnumCanadaProvince.PrinceEdwardIsland)
                {
                    // Reached only when the item is a DisPrescriptionServiceTreeItemViewModel
                    // whose Province is PrinceEdwardIsland. A dis row from any other province gets
                    // CommonPrescriptionTemplate.
                    return CommonDisPrescriptionTemplate;
                }
                else
                {
                    return CommonPrescriptionTemplate;
                }
            }
            else if (item is HistoryServiceTreeItemViewModel)
            {
                // Administrative service is tested before transfer type, so an administrative row
                // with TransferType.Out still gets AdministrativeServiceTemplate.
                if (((ViewModel.ServiceTreeItemViewModel)item).PrescriptionAttribute == 
                    PrescriptionAttribute.AdministrativeService)
                {
                    return AdministrativeServiceTemplate;
                }
                else if(((ViewModel.ServiceTreeItemViewModel)item).TransferType == 
                        DataContract.Prescription.Enum.TransferType.Out)
                {
                    return CommonRefilledOutPrescriptionTemplate;
                }
                else
                {
                    return CommonRefilledPrescriptionTemplate;
                }
            }
            else
            {
                return CommonPrescriptionTemplate;
            }
        }
    }
}
