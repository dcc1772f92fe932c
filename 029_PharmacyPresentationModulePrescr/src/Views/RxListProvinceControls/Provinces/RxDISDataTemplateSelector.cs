/*
 * Picks the dispense layout for a tree item by province. In design mode it always returns the
 * Quebec template. A null item, or one whose view model reports dispense not activated, gets a new
 * empty template, so nothing is drawn. An item of any other type gets Default. A matched province
 * falls back to Default when its own template property is unset.
 */
#region

using Infrastructure.DataContract.Enum;
using Infrastructure.WPF.Helpers;
using Pharmacy.Presentation.Module.Prescription.ViewModels.RxList;
using System;
using System.Windows;
using System.Windows.Controls;

#endregion

namespace Pharmacy.Presentation.Module.Prescription.Views.RxListProvinceControls.Provinces
{
    public class RxDISDataTemplateSelector : DataTemplateSelector
    {
        public DataTemplate Default { get; set; }
        public DataTemplate Alberta { get; set; }
        public DataTemplate Quebec { get; set; }
        public DataTemplate NewfoundLand { get; set; }
        public DataTemplate Ontario { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // This runs before the item is examined, so the designer gets the Quebec layout even
            // for null data, and it returns null if Quebec is unset.
            if (UI.IsInDesignMode)
            {
                return Quebec;
            }

            if (item == null)
            {
                // This is a fresh empty template on each call rather than Default, so a missing
                // item renders blank.
                return new DataTemplate();
            }

            var viewModel = item as LastServiceTreeItemViewModel;
            if (viewModel == null)
            {
                return Default;
            }

            if (!((ViewModelService.ViewModel)viewModel).IsDisBaseActivated)
            {
                return new DataTemplate();
            }

            switch (viewModel.Province)
            {
                case EnumCanadaProvince.Alberta: return Alberta ?? Default;
                case EnumCanadaProvince.Quebec: return Quebec ?? Default;
                case EnumCanadaProvince.NewfoundlandAndLabrador: return NewfoundLand ?? Default;
                case EnumCanadaProvince.Ontario: return Ontario ?? Default;
                case EnumCanadaProvince.None: return Default;
                // Any province without a case here gets the default layout.
                default: return Default;
            }
        }
    }
}
