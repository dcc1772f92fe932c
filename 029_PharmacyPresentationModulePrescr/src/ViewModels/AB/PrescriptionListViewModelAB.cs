using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Pharmacy.Presentation.Container.Interface.Prescription;
using Pharmacy.Presentation.Module.Prescription.Interface.RxList;
using Pharmacy.Presentation.Module.Prescription.ViewModels.RxList;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModelService.Converter;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels.AB
{
    /// <summary>
    /// Holds the state of the PrescriptionListViewModelAB.
    /// </summary>
    [TypeConverter(typeof(ViewModelConverter<PrescriptionListViewModelAB, IPrescriptionListViewModel>))]
    public class PrescriptionListViewModelAB : PrescriptionListViewModel
    {
    }
}
