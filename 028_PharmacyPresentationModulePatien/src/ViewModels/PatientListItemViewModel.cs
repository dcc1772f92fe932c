/*
 * Turns a patient search result and its establishment into display strings for one patient row in
 * a list. The constructor does all the formatting once. Name, birth date, age, gender, address and
 * phone number come from the patient, while the source id and establishment details come from an
 * EstablishmentInfo. The string properties notify the view only when their value changes. Detail,
 * RxSummaries and IsConsentReceived are plain holders with no notification, starting as null, null
 * and false.
 */
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract.Address;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Formatter;
using Pharmacy.DataContract;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.USS;
using Pharmacy.Presentation.Composite;
using Pharmacy.Presentation.Converter;
using System;
using System.Linq.Expressions;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    public class PatientListItemViewModel : CompositeViewModel
    {
        /// <summary>
        /// One converter per item, used only in the constructor to derive the age text from the
        /// birth date.
        /// </summary>
        private readonly BirthDateConverter _birthDateConverter = new BirthDateConverter();
        public PatientListItemViewModel(PatientSearchResultBaseDataContract patient, EstablishmentInfo establishment)  
        {
            Detail = null;
            IsConsentReceived = false;
            PatientUniqueId = patient.UniqueId;
            // Last name first, separated by one space: LastName "Smith" and FirstName "Jane" give
            // "Smith Jane". A null part leaves just the space beside the other name.
            PatientName = string.Format("{0} {1}", patient.LastName, patient.FirstName);
            PatientPhn = patient.Phn;
            // A missing birth date yields empty strings for both date and age, so the converter is
            // never called with null. The date uses the current culture's short date format.
            PatientBirthDate = patient.BirthDate.HasValue ? patient.BirthDate.Value.ToShortDateString() : string.Empty;
            PatientAge = patient.BirthDate.HasValue ? (string) _birthDateConverter.Convert(patient.BirthDate, typeof(string), null, null) : string.Empty;
            PatientGender = PersonGenderHelper.GetLocalizeText(patient.Gender, null);
            PatientAddress = patient.Address.FormattedFullAddress();
            PatientPhoneNumber = PhoneNumberFormatter.GetFormattedPhoneNumberWithExtension(patient.PhoneNumber, patient.PhoneNumberExtension, true, null);
            PatientSourceId = establishment.SourceId;
            // Establishment may be null; the null-conditional reads then leave name and address
            // null, and EstablishmentActive reports false. The establishment argument itself is
            // dereferenced, so it must not be null.
            PatientEstablishmentName = establishment.Establishment?.Name;
            PatientEstablishmentAddress = establishment.Establishment?.DisplayEstablishmentAddress;
            PatientEstablishment = establishment.Establishment;
        }

        public Guid PatientUniqueId { get; set; }

        public PatientDataContract Detail { get; set; }

        public PrescriptionServiceCompleteSummaryListDataContract RxSummaries { get; set; }

        public bool IsConsentReceived { get; set; }

        /// <summary>
        /// Computed on each read and never announced through a change notification, so a view bound
        /// to it sees a new value only when it reads again.
        /// </summary>
        public bool EstablishmentActive => PatientEstablishment != null && PatientEstablishment.Active;


        private string _patientName;
        public string PatientName
        {
            get { return _patientName; }
            set
            {
                if (_patientName == value) return;
                _patientName = value;
                RaisePropertyChanged(() => PatientName);
            }
        }

        private string _patientPhn;
        public string PatientPhn
        {
            get { return _patientPhn; }
            set
            {
                if (_patientPhn == value) return;
                _patientPhn = value;
                RaisePropertyChanged(() => PatientPhn);
            }
        }

        private string _patientBirthDate;
        public string PatientBirthDate
        {
            get { return _patientBirthDate; }
            set
            {
                if (_patientBirthDate == value) return;
                _patientBirthDate = value;
                RaisePropertyChanged(() => PatientBirthDate);
            }
        }

        private string _patientAge;
        public string PatientAge
        {
            get { return _patientAge; }
            set
            {
                if (_patientAge == value) return;
                _patientAge = value;
                RaisePropertyChanged(() => PatientAge);
            }
        }

        private string _patientGender;
        public string PatientGender
        {
            get { return _patientGender; }
            set
            {
                if (_patientGender == value) return;
                _patientGender = value;
                RaisePropertyChanged(() => PatientGender);
            }
        }

        private string _patientAddress;
        public string PatientAddress
        {
            get { return _patientAddress; }
            set
            {
                if (_patientAddress == value) return;
                _patientAddress = value;
                RaisePropertyChanged(() => PatientAddress);
            }
        }

        private string _patientPhoneNumber;
        public string PatientPhoneNumber
        {
            get { return _patientPhoneNumber; }
            set
            {
                if (_patientPhoneNumber == value) return;
                _patientPhoneNumber = value;
                RaisePropertyChanged(() => PatientPhoneNumber);
            }
        }

        /// <summary>
        /// Plain property set once from EstablishmentInfo.SourceId; it raises no notification.
        /// </summary>
        public string PatientSourceId { get; set; }

        private string _patientEstablishmentName;
        public string PatientEstablishmentName
        {
            get { return _patientEstablishmentName; }
            set
            {
                if (_patientEstablishmentName == value) return;
                _patientEstablishmentName = value;
                RaisePropertyChanged(() => PatientEstablishmentName);
            }
        }

        private string _patientEstablishmentAddress;
        public string PatientEstablishmentAddress
        {
            get { return _patientEstablishmentAddress; }
            set
            {
                if (_patientEstablishmentAddress == value) return;
                _patientEstablishmentAddress = value;
                RaisePropertyChanged(() => PatientEstablishmentAddress);
            }
        }

       /// <summary>
       /// The setter has no equality check, so every assignment raises notifications. Those
       /// notifications are for PatientEstablishmentName and PatientEstablishmentAddress, which
       /// hold their own values assigned separately in the constructor.
       /// </summary>
       private EstablishmentDataContract _patientEstablishment;
        public EstablishmentDataContract PatientEstablishment
        {
            get { return _patientEstablishment; }
            set
            {
                _patientEstablishment = value;
                RaisePropertyChanged(() => PatientEstablishmentName);
                RaisePropertyChanged(() => PatientEstablishmentAddress);
            }
        }
    }

    /// <summary>
    /// Pairs a source id with an establishment record so the item constructor can take both as one
    /// argument; Establishment may be left null.
    /// </summary>
    public class EstablishmentInfo
    {
        public string SourceId { get; set; }
        public EstablishmentDataContract Establishment { get; set; }
    }
}
