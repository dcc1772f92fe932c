/*
 * Builds one display row for a patient in a group patient list, computing every shown value once
 * in the constructor from the patient's details and the optional group membership record. The
 * constructor derives name, age, insurance summary, location, picture and the
 * temporary-deactivation flag, plus that flag's text, severity and tooltip. A null membership
 * record is allowed and yields no location and no deactivation. Checking or unchecking the row
 * publishes an event carrying PatientUniqueId, and unchecking also clears the prescription
 * counters first. The stored details are kept so a search result contract can be rebuilt on
 * request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media.Imaging;
using Infrastructure.Common.Enums;
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Interface;
using Pharmacy.Common.Converter;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Search;
using Pharmacy.Presentation.Converter;
using Pharmacy.Presentation.DataHandler;
using Pharmacy.Presentation.Module.Prescription.PrismEvents;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    /// <summary>
    /// Row view model whose bindable properties raise change notifications through the base class;
    /// the prescription count and validation properties are not set anywhere in this class.
    /// </summary>
    public class PatientListItemViewModel : Composite.CompositeViewModel
    {
        private readonly IInsuranceDataHandler _insuranceDataHandler;
        /// <summary>
        /// Kept for the whole life of the row because GetPatientSearchResultDataContract reads
        /// names, birth date, gender and PHN from it after construction.
        /// </summary>
        private readonly GroupPatientDetailsDataContract _details;

        private IInsuranceDataHandler InsuranceDataHandler
        {
            get { return _insuranceDataHandler; }
        }

        public Guid PatientUniqueId { get; set; }

        /// <summary>
        /// details must be non-null, since its members are read directly, and its CardUniqueIds
        /// list must be non-null too; groupPatientList may be null because every helper that reads
        /// it checks for null first.
        /// </summary>
        public PatientListItemViewModel(BirthDateConverter birthDateConverter,
                                        IInsuranceDataHandler insuranceDataHandler,
                                        GroupPatientDetailsDataContract details,
                                        GroupPatientListDataContract groupPatientList)
        {
            _details = details;
            _insuranceDataHandler = insuranceDataHandler;

            PatientUniqueId = details.PatientUniqueId;
            PatientName = details.FullName();
            // The converter is called with no converter parameter and no culture, and its result
            // is cast to string, so it must return a string or null for this target type.
            PatientAge = (string)birthDateConverter.Convert(details.BirthDate, typeof(string), null, null);
            InsuranceSummary = BuildInsuranceSummary(details.CardUniqueIds);
            PatientGender = details.PatientGender.ToString();
            PatientLocation = GetPatientLocation(groupPatientList);
            PatientPicture = GetPatientPicture(details);
            IsPatientTemporarilyDeactivated = GetIsPatientTemporarilyDeactivated(groupPatientList);

            // The text, severity and tooltip are computed only for a deactivated patient.
            // Otherwise the text and tooltip are empty, and
            // PatientTemporarilyDeactivatedWarningType keeps the enum's default value.
            if (IsPatientTemporarilyDeactivated)
            {
                PatientTemporarilyDeactivatedText = GetPatientTemporarilyDeactivatedText(groupPatientList);
                PatientTemporarilyDeactivatedWarningType = GetPatientTemporarilyDeactivatedType(groupPatientList);
                PatientTemporarilyDeactivatedWarningToolTip = GetPatientTemporarilyDeactivatedWarningToolTip(PatientTemporarilyDeactivatedWarningType);
            }
            else
            {
                PatientTemporarilyDeactivatedText = string.Empty;
                PatientTemporarilyDeactivatedWarningToolTip = string.Empty;
            }
        }

        /// <summary>
        /// Returns the DIS-specific subtype through the base type. UniqueId comes from the public
        /// PatientUniqueId property, so a later assignment to it is reflected here while every
        /// other field still comes from _details.
        /// </summary>
        public PatientSearchResultDataContract GetPatientSearchResultDataContract()
        {
            return new PatientDisSearchResultDataContract
            {
                UniqueId = PatientUniqueId,
                AlternateFirstName = _details.AlternateFirstName,
                AlternateLastName = _details.AlternateLastName,
                DateOfBirth = _details.BirthDate,
                FirstName = _details.FirstName,
                Gender = _details.PatientGender,
                LastName = _details.LastName,
                Phn = _details.PatientProvincialPhn
            };
        }

        /// <summary>
        /// Always yields "departure part / return part". The return part falls back to "-" when
        /// ReturnDate is missing, but the departure part becomes empty. For example, with no
        /// departure date and no return date the result is " / " followed by the return label and
        /// "-".
        /// </summary>
        private static string GetPatientTemporarilyDeactivatedText(GroupPatientListDataContract groupPatientList)
        {
            if (groupPatientList == null)
            {
                return string.Empty;
            }

            return string.Format("{0} / {1}",
                                 groupPatientList.DepartureDate.HasValue ? string.Format("{0} {1}", Resources.GroupsListViewModel.Departure_Text, groupPatientList.DepartureDate.Value.ToShortDateString()) : string.Empty,
                                 string.Format("{0} {1}", Resources.GroupsListViewModel.Return_Text, groupPatientList.ReturnDate.HasValue ? groupPatientList.ReturnDate.Value.ToShortDateString() : "-"));
        }

        /// <summary>
        /// Severity uses the three-argument overload of IsTemporarilyDeactivated, while the row
        /// flag uses the four-argument form with true. A row can therefore be flagged but shown as
        /// Warning when this stricter check on today's date fails.
        /// </summary>
        private static MessageType GetPatientTemporarilyDeactivatedType(GroupPatientListDataContract groupPatientList)
        {
            if (groupPatientList == null)
            {
                return MessageType.Warning;
            }

            return PatientGroupHelper.IsTemporarilyDeactivated(groupPatientList.DepartureDate,
                                                               groupPatientList.ReturnDate,
                                                               DateTime.Today)
                       ? MessageType.Alert
                       : MessageType.Warning;
        }

        /// <summary>
        /// Only Alert gets the alert tooltip; every other MessageType maps to the warning tooltip.
        /// </summary>
        private static string GetPatientTemporarilyDeactivatedWarningToolTip(MessageType warningType)
        {
            return warningType == MessageType.Alert ? Resources.GroupsListViewModel.WarningTypeAlert_ToolTip : Resources.GroupsListViewModel.WarningTypeWarning_ToolTip;
        }

        /// <summary>
        /// Prefers the patient's own thumbnail bytes. Failing that, it builds a throwaway
        /// PatientDataContract holding only the gender and lets LoadDefaultPicture fill in its
        /// picture, then uses that thumbnail. Returns null when neither has data.
        /// </summary>
        private static BitmapImage GetPatientPicture(GroupPatientDetailsDataContract details)
        {
            if (details.Thumbnail != null && details.Thumbnail.Data != null)
            {
                return PatientPictureHandler.GetPictureFromBytes(details.Thumbnail.Data);
            }
            var patient = new PatientDataContract { Gender = details.PatientGender };
            PatientPictureHandler.LoadDefaultPicture(patient);

            if (patient.Picture != null && patient.Picture.Thumbnail != null && patient.Picture.Thumbnail.Data != null)
            {
                return PatientPictureHandler.GetPictureFromBytes(patient.Picture.Thumbnail.Data);
            }

            return null;
        }

        /// <summary>
        /// A patient without a group membership record can never be flagged as temporarily
        /// deactivated.
        /// </summary>
        private static bool GetIsPatientTemporarilyDeactivated(GroupPatientListDataContract groupPatientList)
        {
            //temporarily deactivated

            if (groupPatientList == null)
            {
                return false;
            }

            return PatientGroupHelper.IsTemporarilyDeactivated(
                groupPatientList.DepartureDate,
                groupPatientList.ReturnDate,
                DateTime.Today,
                true);
        }

        /// <summary>
        /// Null here leaves the location empty for patients without a membership record; otherwise
        /// wing, floor, room, bed and table are formatted by the helper.
        /// </summary>
        private static string GetPatientLocation(GroupPatientListDataContract groupPatientList)
        {
            if (groupPatientList == null)
            {
                return null;
            }

            return PatientGroupHelper.PatientLocationFormatted(
                groupPatientList.Wing,
                groupPatientList.Floor,
                groupPatientList.Room,
                groupPatientList.Bed,
                groupPatientList.Table);
        }

        /// <summary>
        /// Reads every insurance with its cards on each call, so each row construction repeats the
        /// lookup.
        /// </summary>
        private string BuildInsuranceSummary(List<Guid> cardUniqueIds)
        {
            var insurances = InsuranceDataHandler.ReadAllWithCards();
            var names = new List<string>();
            // For each card id, the first insurance owning a card with that id supplies its
            // current name. Ids that match nothing are skipped. Two cards of the same insurance
            // add its name twice, so ids A, B and C matching X, X and Y give "X-X-Y".
            cardUniqueIds.ForEach(uid =>
            {
                var ins =
                    insurances.FirstOrDefault(
                        i => i.Cards.Any(c => c.UniqueId.Equals(uid)));

                if (ins != null)
                {
                    names.Add(ins.Name.Current);
                }
            });

            // When no card matched, or the list was empty, a localized "no known insurance" text
            // is shown instead of an empty string.
            if (!names.Any())
            {
                return Prescription.Resources.Global.NoKnownInsurance;
            }

            // Aggregate without a seed is safe here because the empty case returned above.
            return names.Aggregate((i, j) => i + "-" + j);
        }

        #region Public Properties

        private bool _isChecked;
        /// <summary>
        /// Events are published only when the value actually changes, so assigning the same value
        /// twice publishes once.
        /// </summary>
        public bool IsChecked
        {
            get { return _isChecked; }
            set
            {
                if (_isChecked != value)
                {
                    _isChecked = value;
                    RaisePropertyChanged(() => IsChecked);

                    // The counters are cleared before the uncheck event is published, so handlers
                    // already see zero counts and hidden indicators.
                    if (!_isChecked)
                    {
                        ResetRxCount();
                        EventManager.Publish(new GroupPatientUncheckEvent { PatientUniqueId = PatientUniqueId });
                    }
                    else
                    {
                        EventManager.Publish(new GroupPatientCheckEvent { PatientUniqueId = PatientUniqueId });
                    }
                }
            }
        }

        /// <summary>
        /// This and the next three string properties skip notification when the value is unchanged;
        /// the properties from PatientLocation onward notify on every assignment.
        /// </summary>
        private string _patientName;
        public string PatientName
        {
            get { return _patientName; }
            set
            {
                if (_patientName != value)
                {
                    _patientName = value;
                    RaisePropertyChanged(() => PatientName);
                }
            }
        }

        private string _patientAge;
        public string PatientAge
        {
            get { return _patientAge; }
            set
            {
                if (_patientAge != value)
                {
                    _patientAge = value;
                    RaisePropertyChanged(() => PatientAge);
                }
            }
        }

        private string _insuranceSummary;
        public string InsuranceSummary
        {
            get { return _insuranceSummary; }
            set
            {
                if (_insuranceSummary != value)
                {
                    _insuranceSummary = value;
                    RaisePropertyChanged(() => InsuranceSummary);
                }
            }
        }

        private string _patientGender;

        public string PatientGender
        {
            get { return _patientGender; }
            set
            {
                if (_patientGender != value)
                {
                    _patientGender = value;
                    RaisePropertyChanged(() => PatientGender);
                }
            }
        }

        /// <summary>
        /// Null when the patient has no group membership record.
        /// </summary>
        private string _patientLocation;
        public string PatientLocation
        {
            get { return _patientLocation; }
            set
            {
                _patientLocation = value;
                RaisePropertyChanged(() => PatientLocation);
            }
        }

        /// <summary>
        /// May be null when neither the patient thumbnail nor the gender default picture has data.
        /// </summary>
        private BitmapImage _patientPicture;
        public BitmapImage PatientPicture
        {
            get { return _patientPicture; }
            set
            {
                _patientPicture = value;
                RaisePropertyChanged(() => PatientPicture);
            }
        }

        private bool _isPatientTemporarilyDeactivated;
        public bool IsPatientTemporarilyDeactivated
        {
            get { return _isPatientTemporarilyDeactivated; }
            set
            {
                _isPatientTemporarilyDeactivated = value;
                RaisePropertyChanged(() => IsPatientTemporarilyDeactivated);
            }
        }

        private string _patientTemporarilyDeactivatedText;
        public string PatientTemporarilyDeactivatedText
        {
            get { return _patientTemporarilyDeactivatedText; }
            set
            {
                _patientTemporarilyDeactivatedText = value;
                RaisePropertyChanged(() => PatientTemporarilyDeactivatedText);
            }
        }

        /// <summary>
        /// Left at the enum default when the patient is not temporarily deactivated, because the
        /// constructor assigns it only in the deactivated branch.
        /// </summary>
        private MessageType _patientTemporarilyDeactivatedWarningType;
        public MessageType PatientTemporarilyDeactivatedWarningType
        {
            get { return _patientTemporarilyDeactivatedWarningType; }
            set
            {
                _patientTemporarilyDeactivatedWarningType = value;
                RaisePropertyChanged(() => PatientTemporarilyDeactivatedWarningType);
            }
        }

        private string _patientTemporarilyDeactivatedWarningToolTip;
        public string PatientTemporarilyDeactivatedWarningToolTip
        {
            get { return _patientTemporarilyDeactivatedWarningToolTip; }
            set
            {
                _patientTemporarilyDeactivatedWarningToolTip = value;
                RaisePropertyChanged(() => PatientTemporarilyDeactivatedWarningToolTip);
            }
        }

        /// <summary>
        /// Set from outside this class; cleared together with its visibility flag by ResetRxCount.
        /// </summary>
        private int _selectedRxCount;
        public int SelectedRxCount
        {
            get { return _selectedRxCount; }
            set
            {
                _selectedRxCount = value;
                RaisePropertyChanged(() => SelectedRxCount);
            }
        }

        /// <summary>
        /// Not assigned anywhere in this class, so it stays false until outside code sets it; the
        /// tooltip below is paired with it and starts null.
        /// </summary>
        private bool _isPatientRxsValidationVisible;
        public bool IsPatientRxsValidationVisible
        {
            get { return _isPatientRxsValidationVisible; }
            set
            {
                _isPatientRxsValidationVisible = value;
                RaisePropertyChanged(() => IsPatientRxsValidationVisible);
            }
        }

        private string _patientRxsValidationToolTip;
        public string PatientRxsValidationToolTip
        {
            get { return _patientRxsValidationToolTip; }
            set
            {
                _patientRxsValidationToolTip = value;
                RaisePropertyChanged(() => PatientRxsValidationToolTip);
            }
        }

        private bool _isRxCountVisible;
        public bool IsRxCountVisible
        {
            get { return _isRxCountVisible; }
            set
            {
                _isRxCountVisible = value;
                RaisePropertyChanged(() => IsRxCountVisible);
            }
        }

        /// <summary>
        /// Counterpart of SelectedRxCount for the no-refill prescriptions, also zeroed by
        /// ResetRxCount.
        /// </summary>
        private int _selectedNoRefillRxCount;
        public int SelectedNoRefillRxCount
        {
            get { return _selectedNoRefillRxCount; }
            set
            {
                _selectedNoRefillRxCount = value;
                RaisePropertyChanged(() => SelectedNoRefillRxCount);
            }
        }

        private bool _isNoRefillRxCountVisible;
        public bool IsNoRefillRxCountVisible
        {
            get { return _isNoRefillRxCountVisible; }
            set
            {
                _isNoRefillRxCountVisible = value;
                RaisePropertyChanged(() => IsNoRefillRxCountVisible);
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Each assignment raises its own notification, so a reset produces four property-changed
        /// events. It is public so outside code can clear counters without unchecking the row, and
        /// IsChecked calls it on uncheck.
        /// </summary>
        public void ResetRxCount()
        {
            SelectedRxCount = 0;
            IsRxCountVisible = false;
            SelectedNoRefillRxCount = 0;
            IsNoRefillRxCountVisible = false;
        }

        #endregion
    }
}
