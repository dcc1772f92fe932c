using System;
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract.Formatter;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Container;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    /// <summary>
    /// One declined refill row; the note is written straight into the shared task item that the
    /// parent sends back on OK.
    /// </summary>
    public class PatientPortalDeclineRxItemViewModel : ContainerViewModel
    {
        private readonly TaskItemDataContract _taskItem;
        private PatientPortalDeclineRxViewModel ParentCompositeViewModel;

        public PatientPortalDeclineRxItemViewModel(TaskItemDataContract taskItem, PatientPortalDeclineRxViewModel parentCompositeViewModel)
            : base(nameof(PatientPortalDeclineRxItemViewModel))
        {
            _taskItem = taskItem;
            ParentCompositeViewModel = parentCompositeViewModel;
        }

        public string RxNumber
        {
            get
            {
                // A missing Rx number or written date shows as empty text rather than failing.
                if (!_taskItem.PrescriptionRxNumber.HasValue)
                {
                    return string.Empty;
                }
                return new RxNumber(_taskItem.PrescriptionRxNumber.Value).To8DigitsString();
            }
        }

        public string WrittenDate
        {
            get
            {
                if (!_taskItem.PrescriptionWrittenDate.HasValue)
                {
                    return string.Empty;
                }
                // Formatted in the active application culture and local time zone, so the text
                // follows the current language.
                return DateTimeFormatter.GetLocalizedDate(_taskItem.PrescriptionWrittenDate.Value, LanguageHelper.ConvertToCultureInfo(ViewModelFactory.ApplicationContext.ActiveCultureName), TimeZoneInfo.Local);
            }
        }

        public string Medication
        {
            // Missing parts leave extra spaces because the three values are joined with spaces
            // regardless.
            get { return $"{_taskItem.PrescriptionProductName} {_taskItem.PrescriptionMedicationStrength} {_taskItem.PrescriptionMedicationForm}"; }
        }

        public string CompletionNote
        {
            get { return _taskItem.CompletionNote; }
            set
            {
                _taskItem.CompletionNote = value;
                RaisePropertyChanged(() => CompletionNote);
                // The parent's OK depends on every row having a note, so each edit re-evaluates
                // it.
                ParentCompositeViewModel.OkCommand.RaiseCanExecuteChanged();
            }
        }
    }
}
