/*
 * Turns one patient document record into display strings for a list row, and lets the user open
 * that record's full information in a popup. Each display property reads the wrapped contract when
 * it is asked. The date and document type are localized, and the health professional's name and
 * the linked prescription numbers are formatted. The view-more command publishes an event that
 * carries this row's own contract instance as its additional data.
 */
using System;
using System.Linq;
using Infrastructure.Common.Extension;
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract.Helper;
using Infrastructure.DataContract.Interface;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.PrismEvent;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    public class PatientDocumentItemViewModel : ContainerViewModel
    {
        public PatientDocumentDataContract PatientDocumentDataContract { get; private set; }

        public PatientDocumentItemViewModel(PatientDocumentDataContract patientDocumentDataContract) : base(typeof(PatientDocumentItemViewModel).Name)
        {
            PatientDocumentDataContract = patientDocumentDataContract;

            // No can-execute delegate is given, so the command is always enabled.
            ViewMoreDetailsCommand = new DelegateCommand(ViewMoreDetailsCommandExecute);
        }

        /// <summary>
        /// The creation date is converted to local time and then formatted with the application's
        /// active culture. This dereferences ViewModelFactory and its ApplicationContext without
        /// checks, so both must be set before the property is read.
        /// </summary>
        public string Date => DateTimeExtensions.GetLocalizedDateTime(
            PatientDocumentDataContract.CreationDate.ToLocalTime(),
            LanguageHelper.ConvertToCultureInfo(this.ViewModelFactory.ApplicationContext.ActiveCultureName),
            TimeZoneInfo.Local,
            false);

        public string DocumentType =>
            EnumHelper.GetLocalizedText(PatientDocumentDataContract.DocumentType);

        public string HealthProfessional
        {
            get
            {
                // A missing health professional yields an empty string instead of a null
                // reference, so the column shows blank.
                if (PatientDocumentDataContract.HealthProfessional == null)
                {
                    return string.Empty;
                }

                return PatientDocumentDataContract.HealthProfessional.FullName(withFirstNameInitial: true);
            }
        }

        public string PriorityDisplayText => PatientDocumentDataContract.PriorityDisplayText();

        public string Note => PatientDocumentDataContract.Note;

        public string CreationUserFullName => PatientDocumentDataContract.CreationUserFullName;

        public string Product => PatientDocumentDataContract.Product;

        public string Prescriptions
        {
            get
            {
                if (PatientDocumentDataContract.Details == null)
                {
                    return string.Empty;
                }

                // Details are ordered by the raw prescription number before formatting, so the
                // order follows that value's own comparison rather than the formatted text.
                // Entries are joined with a comma and a space, and missing details give an empty
                // string.
                return string.Join(", ",
                    PatientDocumentDataContract.Details
                        .OrderBy(d => d.PrescriptionRxNumber)
                        .Select(d => new RxNumber(d.PrescriptionRxNumber).ToString()));
            }
        }

        public DelegateCommand ViewMoreDetailsCommand { get; private set; }

        private void ViewMoreDetailsCommandExecute()
        {
            // The popup type selects which shell popup is requested, and AdditionalData hands over
            // this row's contract.
            ShowShellRibbonMenuSmartPopupEvent showShellRibbonMenuSmartPopupEvent = new ShowShellRibbonMenuSmartPopupEventWithData<PatientDocumentDataContract>()
            {
                Show = true,
                SmartPopupType = Infrastructure.DataContract.Enum.ShellRibbonMenuSmartPopupType.ViewPatientDocumentInformation,
                AdditionalData = PatientDocumentDataContract
            };
            this.EventManager.Publish(showShellRibbonMenuSmartPopupEvent);
        }
    }
}
