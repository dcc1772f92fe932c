/*
 * Container view model tied to one compound grid row through ParentViewModel, with a settable flag
 * saying whether the prorated quantity adjustment is open.
 */
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Module.Prescription.ViewModels;

namespace Pharmacy.Presentation.Module.Prescription.Interface
{
    public interface IPrescriptionCompoundProratedQuantityAdjustmentViewModel : IContainerViewModel
    {
        PrescriptionCompoundGridViewItemModel ParentViewModel { get; set; }
        bool IsProratedQuantityAdjustmentOpen { get; set; }
    }
}
