/*
 * Holds a list of prescription history records and exposes one HistoryDipensesItemViewModel per
 * record for display.
 */
using Pharmacy.DataContract.DIS;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Interface.Prescription;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModelService.Converter;
using System.Collections.Generic;
using System.ComponentModel;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    [TypeConverter(typeof(ViewModelConverter<HistoryDipensesViewModel, IHistoryDipensesViewModel>))]
    public class HistoryDipensesViewModel : ContainerViewModel<List<DisMedicationPrescriptionHistDataContract>>, IHistoryDipensesViewModel
    {
        public HistoryDipensesViewModel() : base(typeof(HistoryDipensesViewModel).Name) { }

        /// <summary>
        /// Replaces Binding and rebuilds HistoryDispenses as a new collection; a null list leaves
        /// HistoryDispenses null.
        /// </summary>
        public void Load(List<DisMedicationPrescriptionHistDataContract> parameter)
        {
            Binding = parameter;
            HistoryDispenses = null;
            if (Binding != null)
            {
                HistoryDispenses = new ObservableConcurrentCollection<HistoryDipensesItemViewModel>();
                foreach (var medicationPrescriptionHist in Binding)
                {
                    HistoryDispenses.Add(new HistoryDipensesItemViewModel(medicationPrescriptionHist));
                }
            }
            // An empty property name tells WPF bindings that every property changed, which covers
            // the replaced collection because its setter does not notify.
            RaisePropertyChanged(string.Empty);
        }

        public ObservableConcurrentCollection<HistoryDipensesItemViewModel> HistoryDispenses { get; set; }
    }
}
