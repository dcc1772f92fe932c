using System.Linq;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Formatter;
using Microsoft.Practices.Prism.Commands;
using Unity;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Module.Patient.PrismEvents;
using Pharmacy.Presentation.ViewModel;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    /// <summary>
    /// First step of the merge preview: shows the source patient's personal details next to the
    /// active (destination) patient's. It is driven only by events for the PreviewDemographic step.
    /// </summary>
    public class PatientMergeDemographicViewModel : ContainerViewModel
    {
        #region Fields

        /// <summary>
        /// Source patient.
        /// </summary>
        private PatientDataContract _sourcePatient;

        /// <summary>
        /// Destination patient.
        /// </summary>
        private PatientDataContract _destinationPatient;

        /// <summary>
        /// Patient module controller.
        /// </summary>
        private IPatientModuleController _patientModuleController;

        /// <summary>
        /// Warning message if content if unavailable.
        /// </summary>
        protected readonly string UnavailableContent;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Lazy access to patient module controller.
        /// </summary>
        private IPatientModuleController PatientModuleController => _patientModuleController ?? (_patientModuleController = ViewModelFactory.ViewModelContainer.Resolve<IPatientModuleController>());

        /// <summary>
        /// Next command.
        /// </summary>
        public DelegateCommand NextCommand { get; private set; }

        /// <summary>
        /// Cancel command.
        /// </summary>
        public DelegateCommand CancelCommand { get; private set; }

        #endregion Properties

        #region Construction

        /// <summary>
        /// Constructor.
        /// </summary>
        public PatientMergeDemographicViewModel() : base(typeof(PatientMergeDemographicViewModel).Name)
        {
            NextCommand = new DelegateCommand(ExecuteNext);
            CancelCommand = new DelegateCommand(ExecuteCancel);

            // Only events for the demographic step reach this handler, which runs on the
            // publisher's thread with a strong reference.
            EventManager.Subscribe<PatientMergePreviewEvent>(
                LoadPatientDemographicAsync,
                Microsoft.Practices.Prism.Events.ThreadOption.PublisherThread,
                true,
                e => e.Step == PatientMergePreviewStep.PreviewDemographic);

            UnavailableContent = Resources.Global.UnavailableContent;
        }

        #endregion Construction

        #region Load Methods

        /// <summary>
        /// Loads patient demographic.
        /// </summary>
        /// <param name="e">Event.</param>
        public void LoadPatientDemographicAsync(PatientMergePreviewEvent e)
        {
            // Cleared first so that fields from an earlier patient are not shown while the new
            // load is under way, or after a close event.
            ClearPatientDemographic();

            if (e.IsOpen && e.PatientToMerge != null)
            {
                // Only the Demographic profile section is loaded. The destination patient is not
                // read until the callback runs.
                PatientModuleController.GetPatient(e.PatientToMerge, LoadPatientDemographicCallback, LoadProfileSection.Demographic);
            }
        }

        /// <summary>
        /// Patient loaded callback.
        /// </summary>
        /// <param name="patient">Patient.</param>
        public void LoadPatientDemographicCallback(PatientDataContract patient)
        {
            _sourcePatient = patient;
            // The destination patient is the active patient read when the callback runs, not when
            // the event was raised.
            _destinationPatient = ViewModelFactory.ApplicationContext.ActivePatient;

            RaisePropertyChanged(string.Empty);
        }

        /// <summary>
        /// Clears patient demographic.
        /// </summary>
        private void ClearPatientDemographic()
        {
            _sourcePatient = null;
            _destinationPatient = null;

            RaisePropertyChanged(string.Empty);
        }

        #endregion Load Methods

        #region Execute Methods

        /// <summary>
        /// Executes "Next" command.
        /// </summary>
        [ValidationErrorHandling]
        protected virtual void ExecuteNext()
        {
            // Only the source patient is sent on, and the clinical step recalculates the merge
            // data itself. If the load has not finished, PatientToMerge is null and that step
            // shows nothing.
            EventManager.Publish(new PatientMergePreviewEvent
            {
                Step = PatientMergePreviewStep.PreviewClinicalInformation,
                PatientToMerge = _sourcePatient?.ToDataContractBase(),
                IsOpen = true
            });
        }

        /// <summary>
        /// Executes "Cancel" command.
        /// </summary>
        [ValidationErrorHandling]
        protected virtual void ExecuteCancel()
        {
            EventManager.Publish(new PatientMergePreviewEvent { IsOpen = false });
        }

        #endregion Execute Methods

        #region Patients' Properties

        /// <summary>
        /// Gets source patient's first name.
        /// </summary>
        public string SourcePatientFirstName => GetPatientFirstName(_sourcePatient);

        /// <summary>
        /// Gets destination patient's first name.
        /// </summary>
        public string DestinationPatientFirstName => GetPatientFirstName(_destinationPatient);

        /// <summary>
        /// Gets patient's first name.
        /// </summary>
        /// <param name="patient">Patient.</param>
        /// <returns>Pateint's first name or "N/A".</returns>
        private string GetPatientFirstName(PatientDataContract patient)
        {
            if (patient == null)
            {
                return UnavailableContent;
            }

            var firstName = patient.FirstName;
            // In NU the alternate first name goes in parentheses; in all other provinces the
            // middle name does. Example: "Anna (Marie)".
            if (ViewModelFactory.ApplicationContext.ActiveProvince == EnumCanadaProvince.Nunavut)
            {
                if (!string.IsNullOrEmpty(patient.AlterFirstName))
                {
                    firstName += string.Format(" ({0})", patient.AlterFirstName);
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(patient.MiddleName))
                {
                    firstName += string.Format(" ({0})", patient.MiddleName);
                }
            }

            return firstName;
        }

        /// <summary>
        /// Gets source patient's last name.
        /// </summary>
        public string SourcePatientLastName => GetPatientLastName(_sourcePatient);

        /// <summary>
        /// Gets destination patient's last name.
        /// </summary>
        public string DestinationPatientLastName => GetPatientLastName(_destinationPatient);

        /// <summary>
        /// Gets patient's last name.
        /// </summary>
        /// <param name="patient">Patient.</param>
        /// <returns>Pateint's last name or "N/A".</returns>
        private string GetPatientLastName(PatientDataContract patient)
        {
            if (patient == null)
            {
                return UnavailableContent;
            }

            var lastName = patient.LastName;
            // The alternate last name is shown in every province.
            if (!string.IsNullOrEmpty(patient.AlterLastName))
            {
                lastName += string.Format(" ({0})", patient.AlterLastName);
            }

            return lastName;
        }

        /// <summary>
        /// Gets source patient's PHN.
        /// </summary>
        public string SourcePatientPhn => GetPatientPhn(_sourcePatient);

        /// <summary>
        /// Gets destination patient's PHN.
        /// </summary>
        public string DestinationPatientPhn => GetPatientPhn(_destinationPatient);

        /// <summary>
        /// Gets patient's PHN.
        /// </summary>
        /// <param name="patient">Patient.</param>
        /// <returns>Pateint's PHN or "N/A".</returns>
        private string GetPatientPhn(PatientDataContract patient)
        {
            if (patient == null || patient.PhnCollection == null)
            {
                return UnavailableContent;
            }

            // Only the first PHN in the collection is shown. An empty collection, or one whose
            // first PHN is blank, gives the unavailable text.
            var phn = patient.PhnCollection.FirstOrDefault();

            if (phn != null && !string.IsNullOrEmpty(phn.Phn))
            {
                return phn.Phn;
            }

            return UnavailableContent;
        }

        /// <summary>
        /// Gets source patient's address.
        /// </summary>
        public string SourcePatientAddress => GetPatientAddress(_sourcePatient);

        /// <summary>
        /// Gets destination patient's address.
        /// </summary>
        public string DestinationPatientAddress => GetPatientAddress(_destinationPatient);

        /// <summary>
        /// Gets patient's address.
        /// </summary>
        /// <param name="patient">Patient.</param>
        /// <returns>Pateint's address or "N/A".</returns>
        private string GetPatientAddress(PatientDataContract patient)
        {
            if (patient == null || patient.AddressHome == null)
            {
                return UnavailableContent;
            }

            var patientAddress = string.Empty;
            // Each part is added only when present. Example: number 12, street "Main St", unit 4
            // gives "12 Main St #4". If every part is missing, the unavailable text is shown
            // instead of an empty string.
            if (patient.AddressHome.StreetNumber != null)
            {
                patientAddress += patient.AddressHome.StreetNumber + " ";
            }

            if (!string.IsNullOrEmpty(patient.AddressHome.StreetName))
            {
                patientAddress += patient.AddressHome.StreetName;
            }

            if (!string.IsNullOrEmpty(patient.AddressHome.UnitSuiteApt))
            {
                patientAddress += " #" + patient.AddressHome.UnitSuiteApt;
            }

            return !string.IsNullOrEmpty(patientAddress) ? patientAddress : UnavailableContent;
        }

        /// <summary>
        /// Gets source patient's city.
        /// </summary>
        public string SourcePatientCity => GetPatientCity(_sourcePatient);

        /// <summary>
        /// Gets destination patient's city.
        /// </summary>
        public string DestinationPatientCity => GetPatientCity(_destinationPatient);

        /// <summary>
        /// Gets patient's city.
        /// </summary>
        /// <param name="patient">Patient.</param>
        /// <returns>Pateint's city or "N/A".</returns>
        private string GetPatientCity(PatientDataContract patient)
        {
            if (patient == null || patient.AddressHome == null)
            {
                return UnavailableContent;
            }

            // City is returned as stored and may be null or empty, unlike the other fields.
            return patient.AddressHome.City;
        }

        /// <summary>
        /// Gets source patient's phone.
        /// </summary>
        public string SourcePatientPhone => GetPatientPhone(_sourcePatient);

        /// <summary>
        /// Gets destination patient's phone.
        /// </summary>
        public string DestinationPatientPhone => GetPatientPhone(_destinationPatient);

        /// <summary>
        /// Gets patient's phone.
        /// </summary>
        /// <param name="patient">Patient.</param>
        /// <returns>Pateint's phone or "N/A".</returns>
        private string GetPatientPhone(PatientDataContract patient)
        {
            if (patient == null)
            {
                return UnavailableContent;
            }

            if (patient.ContactInfoCollection == null)
            {
                return UnavailableContent;
            }

            // Among the phone entries flagged as default (DefaultPhone == 1), the one with the
            // lowest Priority wins. If none is flagged, the unavailable text is shown even when
            // other phones exist.
            var primaryContact = patient.ContactInfoCollection
                .Where(c => c.Entry.Category == CategoryContactInfo.Phone && c.Entry.DefaultPhone == 1)
                .OrderBy(c => c.Priority)
                .FirstOrDefault();

            return primaryContact != null ? PhoneNumberFormatter.GetFormattedPhoneNumberWithExtension(primaryContact.Entry.TypeValue, primaryContact.Entry.PhoneExtension) : UnavailableContent;
        }

        #endregion Patients' Properties
    }
}
