/*
 * Wraps one patient incident contract, held in Binding, and exposes it to a grid row as read-only
 * display strings, two flags and a nullable Rx number. Every getter reads Binding when it is
 * called, so nothing is cached. When no contract is bound, each getter returns an empty string,
 * null or false. SetCurrentModel swaps the contract, and RefreshDataModel raises change
 * notifications for all eighteen exposed properties so bound cells read them again. A language
 * change reuses that refresh so dates and enum texts are formatted again, while any navigation
 * into this model is accepted and then rejected with an exception.
 */
using System;
using System.Globalization;
using Infrastructure.Common.Extension;
using Infrastructure.DataContract.Helper;
using Infrastructure.Common.Exception;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.Module.Patient.Interface;
using Pharmacy.Presentation.ViewportManager;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{

    /// <summary>
    /// Represents the view model of the patient's incident
    /// </summary>
    public class PatientIncidentsGridViewItemModel : GridViewItemModel<PatientIncidentDataContract>, IPatientIncidentsGridViewItemModel
    {  

        /// <summary>
        /// Initializes a new instance of the <see cref="PatientIncidentsGridViewItemModel"/> class.
        /// </summary>
        public PatientIncidentsGridViewItemModel()
            : base(typeof(PatientIncidentsGridViewItemModel).Name)
        {

        }
         /// <summary>
         /// Accepts every navigation request, whatever its type or parameters; the navigation then
         /// reaches OnNavigatedTo, which throws.
         /// </summary>
         protected override bool IsNavigationTarget(Pharmacy.Presentation.ViewModelService.Navigation.NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            return true;
        }

        protected override Pharmacy.Presentation.ViewModelService.Navigation.NavigationResult OnNavigatedTo(Pharmacy.Presentation.ViewModelService.Navigation.NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            // Navigating to this row model always ends here with
            // RequestNavigateDeprecatedException, which carries the concrete runtime type and the
            // request type's name.
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }

        /// <summary>
        /// Assigns the data context.
        /// </summary>
        /// <param name="dataContract">The data contract.</param>
        public override void AssignDataContext(ref PatientIncidentDataContract dataContract)
        {
            // Writes the bound contract back through the ref parameter and replaces whatever the
            // caller passed in; when nothing is bound, the caller gets null.
            dataContract = Binding;
        }


        public string IncidentDate
        {
            get
            {
                if (Binding == null)
                {
                    return string.Empty;
                }

                // A new CultureInfo is built from the active culture name on each read, so a
                // language switch changes the text once the bindings read it again. Unlike the
                // creation, modification and deletion dates, this value is not passed through
                // ToLocalTime before formatting.
                return Binding.IncidentDate.GetLocalizedDateTime(new System.Globalization.CultureInfo(ViewModelFactory.ApplicationContext.ActiveCultureName), TimeZoneInfo.Local);
            }
        }

        public string IncidentType
        {
            get
            {
                if (Binding == null)
                {
                    return string.Empty;
                }

                // Maps the incident type to a one-character column code; the full localized name
                // is in IncidentTypeToolTip. ConfidentialityBreach shows as "C".
                switch (Binding.IncidentType)
                {
                    case Infrastructure.DataContract.Enum.IncidentType.Accident:
                        return "A";
                    case Infrastructure.DataContract.Enum.IncidentType.Incident:
                        return "I";
                    case Infrastructure.DataContract.Enum.IncidentType.Other:
                        return "O";
                    case Infrastructure.DataContract.Enum.IncidentType.Undefined:
                        return "?";
                    case Infrastructure.DataContract.Enum.IncidentType.ConfidentialityBreach:
                        return "C";
                }

                // Any IncidentType value outside the five cases above gives an empty column rather
                // than a code.
                return string.Empty;
            }
        }

        public string IncidentTypeToolTip
        {
            get
            {
                if (Binding == null)
                {
                    return string.Empty;
                }

                // Gives the localized full name of the same enum value that IncidentType reduces
                // to one character.
                return EnumHelper.GetLocalizedText(Binding.IncidentType);
            }
        }

        public long? RxNumber
        {
            get
            {
                if (Binding == null)
                {
                    // Returns null rather than a default number, so an unbound row shows an empty
                    // cell instead of zero.
                    return null;
                }

                return Binding.PrescriptionRxNumber;
            }
        }

        public string ProductDescription
        {
            get
            {
                if (Binding == null)
                {
                    return string.Empty;
                }

                // Joins product name, strength and form with single spaces, and a null part
                // becomes empty text. The separators stay in place, so a product "X" with no
                // strength or form gives "X" followed by two spaces.
                return string.Format("{0} {1} {2}", Binding.PrescriptionProductName, Binding.PrescriptionMedicationStrength, Binding.PrescriptionMedicationForm);
            }
        }

        public string IncidentDescription
        {
            get
            {
                if (Binding == null)
                {
                    return string.Empty;
                }

                return Binding.Description;
            }
        }

        public string Severity
        {
            get
            {
                if (Binding == null)
                {
                    return string.Empty;
                }

                // Shows the severity as localized enum text, so it follows the active language
                // after a refresh.
                return EnumHelper.GetLocalizedText(Binding.Severity);
            }
        }

        public string Solution
        {
            get
            {
                if (Binding == null)
                {
                    return string.Empty;
                }

                return Binding.Solution;
            }
        }

        public string EventType
        {
            get
            {
                if (Binding == null)
                {
                    return string.Empty;
                }

                // Shows the event type as localized enum text, in the same way as Severity.
                return EnumHelper.GetLocalizedText(Binding.EventType);
            }
        }

        public string CausedBy
        {
            get
            {
                if (Binding == null)
                {
                    return string.Empty;
                }

                return Binding.CausedByUserFullName;
            }
        }

        public string ReportedBy
        {
            get
            {
                if (Binding == null)
                {
                    return string.Empty;
                }

                return Binding.ReportedByUserFullName;
            }
        }

        public string CreationUser
        {
            get
            {
                if (Binding == null)
                {
                    return string.Empty;
                }

                return Binding.CreationUserFullName;
            }
        }

        public string CreationDate
        {
            get
            {
                if (Binding == null)
                {
                    return string.Empty;
                }

                // The creation date is converted with ToLocalTime before formatting, and
                // TimeZoneInfo.Local is passed to the formatter as well.
                return Binding.CreationDate.ToLocalTime().GetLocalizedDateTime(new System.Globalization.CultureInfo(ViewModelFactory.ApplicationContext.ActiveCultureName), TimeZoneInfo.Local);
            }
        }

        public string ModificationUser
        {
            get
            {
                if (Binding == null)
                {
                    return string.Empty;
                }

                return Binding.ModificationUserFullName;
            }
        }

        public string ModificationDate
        {
            get
            {
                // An incident that was never modified has no ModificationDate and shows an empty
                // cell, the same as an unbound row.
                if (Binding == null || !Binding.ModificationDate.HasValue)
                {
                    return string.Empty;
                }

                return Binding.ModificationDate.Value.ToLocalTime().GetLocalizedDateTime(new System.Globalization.CultureInfo(ViewModelFactory.ApplicationContext.ActiveCultureName), TimeZoneInfo.Local);
            }
        }

        public bool IsModified
        {
            get
            {
                if (Binding != null)
                {
                    // A row counts as modified only when a modifier id is present and not
                    // Guid.Empty, and the incident carries no deletion timestamp. For example, a
                    // set id with Deleted null gives true, while the same id with Deleted set
                    // gives false, so deleted rows never show as modified.
                    return Binding.ModificationUserUniqueId != null && 
                        Binding.ModificationUserUniqueId != Guid.Empty &&
                        !Binding.Deleted.HasValue;
                }
                return false;
            }
        }

        public string DeletedDate
        {
            get
            {
                // Rows without a deletion timestamp show an empty deletion date.
                if (Binding == null || !Binding.Deleted.HasValue)
                {
                    return string.Empty;
                }

                return Binding.Deleted.Value.ToLocalTime().GetLocalizedDateTime(new System.Globalization.CultureInfo(ViewModelFactory.ApplicationContext.ActiveCultureName), TimeZoneInfo.Local);
            }
        }

        public bool IsDeleted
        {
            get
            {
                if (Binding != null)
                {
                    // Deletion is decided only by whether a Deleted timestamp exists, which is the
                    // same test DeletedDate and IsModified use.
                    return Binding.Deleted.HasValue;
                }
                return false;
            }
        }

        #region [ GridViewItemModel Members ]

        /// <summary>
        /// Refreshes the data model.
        /// </summary>
        public override void RefreshDataModel()
        {
            // Every computed property of this row is announced here so bound cells read Binding
            // again; a property added to the class but not listed here would keep showing its old
            // value after a model swap or a language change.
            RaisePropertyChanged(() => IncidentDate);
            RaisePropertyChanged(() => IncidentType);
            RaisePropertyChanged(() => IncidentTypeToolTip);
            RaisePropertyChanged(() => RxNumber);
            RaisePropertyChanged(() => ProductDescription);
            RaisePropertyChanged(() => IncidentDescription);
            RaisePropertyChanged(() => Severity);
            RaisePropertyChanged(() => Solution);
            RaisePropertyChanged(() => EventType);
            RaisePropertyChanged(() => CausedBy);
            RaisePropertyChanged(() => ReportedBy);
            RaisePropertyChanged(() => CreationUser);
            RaisePropertyChanged(() => CreationDate);
            RaisePropertyChanged(() => ModificationUser);
            RaisePropertyChanged(() => ModificationDate);
            RaisePropertyChanged(() => IsModified);
            RaisePropertyChanged(() => DeletedDate);
            RaisePropertyChanged(() => IsDeleted);
        }

        public override void OnLanguageChange(CultureInfo culture)
        {
            // The base handling runs first, and then every property is announced again so dates
            // and enum texts are formatted with the active culture.
            base.OnLanguageChange(culture);
            RefreshDataModel();
        }

        /// <summary>
        /// Sets the current model.
        /// </summary>
        /// <param name="patientIncidentDataContract">The patient incident data contract.</param>
        public override void SetCurrentModel(PatientIncidentDataContract patientIncidentDataContract)
        {
            // The row is marked inactive and loading while its dirty flags are cleared and the new
            // contract is assigned; afterwards both flags are set back to active and not loading.
            // This method does not raise property notifications itself, and RefreshDataModel does
            // that.
            Active = false;
            Loading = true;
            ClearDirtyFlags();
            Binding = patientIncidentDataContract;
            Active = true;
            Loading = false;
        }

        /// <summary>
        /// Sets the dirty row.
        /// </summary>
        public override void SetDirtyRow()
        {
        }

        #endregion
    }

}
