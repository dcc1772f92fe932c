/*
 * Picks the container style for service history tree rows. HistoryServiceTreeItemViewModel items
 * get HistoryStyle, and every other item, including null, gets ServiceStyle.
 */
using System.Windows;
using System.Windows.Controls;
using Pharmacy.Presentation.Module.Prescription.ViewModels.RxList;

namespace Pharmacy.Presentation.Module.Prescription.Views.RxListProvinceControls.Provinces
{
    public class ServiceHistoryContainerStyleSelector :StyleSelector
    {
        public Style ServiceStyle { get; set; }

        public Style HistoryStyle { get; set; }

        /// <summary>
        /// If the chosen property was never set, this returns null and WPF leaves the container
        /// with its default style.
        /// </summary>
        public override Style SelectStyle(object item, DependencyObject container)
        {
            if (item is HistoryServiceTreeItemViewModel)
            {
                return HistoryStyle;
            }
            else
            {
                return ServiceStyle;
            }
        }
    }
}
