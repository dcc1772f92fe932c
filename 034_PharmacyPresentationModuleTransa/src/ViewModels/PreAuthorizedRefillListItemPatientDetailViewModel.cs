/*
 * Row model for a pre-authorized refill program in a patient list. It pairs one patient with one
 * refill contract and exposes formatted display text along with consent flags passed in by the
 * caller. Most properties handle a missing patient or refill by returning null, "0", Guid.Empty or
 * today. Filter matches the row against text typed by the user, while IsVisible is a separately
 * settable flag with change notification. Toggling IsContacted updates the refill contract and
 * publishes an update event.
 */
using System;
using System.Linq;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.PrismEvent;
using Infrastructure.DataContract.Formatter;
using Infrastructure.DataContract.Helper;
using Pharmacy.DataContract.Patient;
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract.Interface;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.Presentation.Module.Transaction.ViewModels
{
    public class PreAuthorizedRefillListItemPatientDetailViewModel : ContainerViewModel
    {
        public PreAuthorizedRefillDataContract PreAuthorizedRefill { get; }
        public PatientDataContract Patient { get; }
        /// <summary>
        /// A new row starts out visible, before any filtering has been applied.
        /// </summary>
        private bool _isVisible = true;
        
        public PreAuthorizedRefillListItemPatientDetailViewModel(PatientDataContract patient, PreAuthorizedRefillDataContract preAuthorizedRefill, bool hasActivePreAuthorizedRefillsConsent, bool isPreAuthorizedRefillsConsentExpiringSoon) : base(typeof(PreAuthorizedRefillListItemPatientDetailViewModel).Name)
        {
            Patient = patient;
            PreAuthorizedRefill = preAuthorizedRefill;
            // The consent flags are captured once here. IsConsentExpired is never set in this
            // class and stays false unless a caller assigns it.
            HasActiveConsent = hasActivePreAuthorizedRefillsConsent;
            IsConsentExpiringSoon = isPreAuthorizedRefillsConsentExpiringSoon;
        }

        public bool IsVisible
        {
            get { return _isVisible; }
            set
            {
                _isVisible = value;
                RaisePropertyChanged(() => IsVisible);
            }
        }

        public bool Filter(string criteria)
        {
            // Blank or whitespace-only criteria match every row.
            return string.IsNullOrWhiteSpace(criteria) || ContainSearchCriteria(criteria);
        }

        private bool ContainSearchCriteria(string criteria)
        {
            // Splitting on single spaces means a double space produces an empty key, and an empty
            // key matches any name.
            var searchKey = criteria.Split(' ');

            if (searchKey.Length == 1)
            {
                // A single word is tried against the patient name, then the recurrence, the
                // delivery route and the next operation date. Multi-word criteria are only tried
                // against the patient name.
                if (PatientName.IndexOf(criteria, StringComparison.InvariantCultureIgnoreCase) != -1)
                {
                    return true;
                }
            }
            else
            {
                if (searchKey.All(namePart => PatientName.IndexOf(namePart, StringComparison.InvariantCultureIgnoreCase) != -1))
                {
                    return true;
                }
                return false;
            }

            // Both values are recomputed on each call, and the delivery route also reads
            // application configuration, so filtering repeats that work for every row.
            if (RecurrenceDescription != null && RecurrenceDescription.IndexOf(criteria, StringComparison.InvariantCultureIgnoreCase) != -1)
            {
                return true;
            }

            if (DeliveryRouteType != null && DeliveryRouteType.IndexOf(criteria, StringComparison.InvariantCultureIgnoreCase) != -1)
            {
                return true;
            }

            // With no refill, NextOperation falls back to today, so typing today's date matches
            // such rows.
            if (DateTime.TryParse(criteria, out var date))
            {
                if (date.Date == NextOperation.Date)
                {
                    return true;
                }
            }

            return false;
        }

        public Guid ProgramUniqueId => PreAuthorizedRefill == null ? Guid.Empty : PreAuthorizedRefill.UniqueId;
      
        /// <summary>
        /// The comparison is against today's midnight, so a next operation set for earlier today
        /// does not count as late.
        /// </summary>
        public bool IsNextOperationLate => PreAuthorizedRefill != null && PreAuthorizedRefill.NextOperation < DateTime.Today;

        public DateTime NextOperation => PreAuthorizedRefill == null ? DateTime.Today : PreAuthorizedRefill.NextOperation;

        public string NextOperationString => NextOperation.GetLocalizedDate();

        public bool HasActiveConsent { get; set; }
        
        public bool IsConsentExpired { get; set; }

        public bool IsConsentExpiringSoon { get; set; }

        public string RecurrenceDescription => PreAuthorizedRefill?.RecurrenceDescription();

        public bool IsAutoRefill => PreAuthorizedRefill != null && PreAuthorizedRefill.IsAutoRefill;

        /// <summary>
        /// The details are counted on every read. A missing refill or missing detail list shows "0"
        /// rather than an empty value.
        /// </summary>
        public string RxCount
        {
            get
            {
                if (PreAuthorizedRefill == null || PreAuthorizedRefill.PreAuthorizedRefillDetails == null)
                {
                    return "0";
                }
                return PreAuthorizedRefill.PreAuthorizedRefillDetails.Count().ToString();
            }
        }

        public Guid PatientUniqueId => Patient == null ? Guid.Empty : Patient.UniqueId;

        public string PatientName => Patient.FullName();

        public string PatientBirth
        {
            get
            {
                if (Patient == null || !Patient.BirthDate.HasValue)
                {
                    return null;
                }
                return Patient.BirthDate.Value.GetLocalizedDate();
            }
        }

        /// <summary>
        /// `Patient?.BirthDate.HasValue != true` is true both for a null patient, where the
        /// expression gives null, and for a missing birth date. Age is calculated against the local
        /// time zone.
        /// </summary>
        public string PatientAge => Patient?.BirthDate.HasValue != true ? null : BirthDateHelper.CalculateFormattedAge(Patient.BirthDate.Value, TimeZoneInfo.Local);

        public string PatientGender => Patient == null ? null : EnumHelper.GetLocalizedText(Patient.Gender);

        /// <summary>
        /// A null patient passes null through to the phone formatter.
        /// </summary>
        public string PatientPhone => PhoneNumberFormatter.GetFormattedPhoneNumber(Patient?.DefaultPhoneNumber());

        public bool IsContacted
        {
            get => PreAuthorizedRefill != null && PreAuthorizedRefill.NextContacted;

            set
            {
                // Setting the value it already has does nothing, so a binding that writes back the
                // same value publishes no event.
                if (PreAuthorizedRefill == null || PreAuthorizedRefill.NextContacted == value)
                {
                    return;
                }

                // The contract is changed in place first, and the event then carries only the
                // program id and the new flag.
                PreAuthorizedRefill.NextContacted = value;
                // A refill whose UniqueId is Guid.Empty is updated locally but no event is
                // published for it.
                if (ProgramUniqueId != Guid.Empty)
                {
                    EventManager.Publish(new UpdateNextContactedPreAuthorizedRefillEvent ()
                    {
                        UpdateNextContactedPreAuthorizedRefill = new UpdateNextContactedPreAuthorizedRefillDataContract
                        {
                            PreAuthorizedRefillUniqueId = ProgramUniqueId,
                            NextContacted=value
                        }
                    });
                }
            
                RaisePropertyChanged(() => IsContacted);
            }
        }

        public string DeliveryRouteType
        {
            get
            {
                if (PreAuthorizedRefill == null)
                {
                    return null;
                }

                // The next route is derived from the refill, the patient and the configured active
                // delivery types, then localized. Nothing is cached, so it is recomputed on every
                // read.
                var result = PreAuthorizedRefill.ComputedNextDeliveryRouteType(Patient, ViewModelFactory.ApplicationContext.GetConfiguration<DeliveryRouteTypeActivation>(ConfigurationProperty.DeliveryTypes));
                return EnumHelper.GetLocalizedText(result);
            }
        }

        /// <summary>
        /// The refill's source is localized through EnumHelper, and a missing refill gives null.
        /// </summary>
        public string Source => PreAuthorizedRefill == null ? null : EnumHelper.GetLocalizedText(PreAuthorizedRefill.Source);
    }
}
