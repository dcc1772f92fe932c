using System;
using System.Globalization;
using Microsoft.Practices.Prism.ViewModel;
using Pharmacy.DataContract.DIS;
using Pharmacy.Presentation.ViewModel.Interface;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    /// <summary>
    /// Row of the DIS history of a prescription; the texts and dates are those of the history
    /// dispense row.
    /// </summary>
    public class DisPrescriptionHistoryItemViewModel : NotificationObject, IDisPrescriptionHistoryItemViewModel
    {
        private readonly HistoryDipensesItemViewModel _history;

        public DisPrescriptionHistoryItemViewModel(DisMedicationPrescriptionHistDataContract medicationPrescriptionHist)
        {
            _history = new HistoryDipensesItemViewModel(medicationPrescriptionHist);
        }

        public string Event => _history.Description;

        public DateTime? Date => _history.EffectiveDate;

        public DateTime? TimeStamp => _history.HistoryDate;

        public string Responsible => _history.AuthorAssignedPerson;

        public void OnLanguageChangedEvent(CultureInfo culture)
        {
            // The event and the responsible's type are localized texts, read again in the new
            // culture.
            RaisePropertyChanged(string.Empty);
        }
    }
}
