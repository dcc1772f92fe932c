/*
 * Represents one grid row that pairs a fixed sign-off list item (a stakeholder role entry) with an
 * optional signature record held in Binding. It turns both into display strings and permission
 * flags for that row. A Navigate request carrying a signature contract rebinds the row through
 * SetCurrentPrescriptionServiceSignature. A Refresh request can mark the row dirty, switch on the
 * existing-sign-off placeholder, or simply re-notify. RefreshDataModel is the shared step that
 * re-raises property notifications after each of these changes, and after a language change.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.ViewModelService.Converter;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Note;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.DataContract.Enum;
using Microsoft.Practices.Prism.ViewModel;
using Infrastructure.Common;
using Infrastructure.Common.Collection;

namespace Pharmacy.Presentation.ViewModel
{
    [TypeConverter(typeof(ViewModelConverter<PrescriptionStakeholderGridViewItemModel, IPrescriptionStakeholderGridViewItemModel>))]
    public class PrescriptionStakeholderGridViewItemModel : GridViewItemModel<PrescriptionServiceSignatureDataContract>, IPrescriptionStakeholderGridViewItemModel
    {
        /// <summary>
        /// Key a Refresh request uses to turn on IsExistSignOff; its value must be a bool, since
        /// OnNavigatedTo casts it.
        /// </summary>
        public const string ParameterExistSignOff = "ExistSignOff";
        /// <summary>
        /// Assigned once in the constructor and read by Description, Type, UseOnlySupervisor and
        /// HavePermissionTo, so it must not be null.
        /// </summary>
        internal readonly Infrastructure.DataContract.CDM.SignOffListItemDataContract SignOffListItemDataContract;
        #region Constructor
        public PrescriptionStakeholderGridViewItemModel(Infrastructure.DataContract.CDM.SignOffListItemDataContract signOffListItem)
            : base(typeof(PrescriptionStakeholderGridViewItemModel).Name)
        {
            SignOffListItemDataContract = signOffListItem;
        }

        #endregion

        #region Properties

        public string Description => SignOffListItemDataContract.Name.Current;

        /// <summary>
        /// The "*" placeholder needs a non-null Binding; with no Binding this returns null even
        /// after an ExistSignOff refresh, because DisplayExistSignOff also requires a Binding.
        /// </summary>
        public string UserName => Binding == null || string.IsNullOrEmpty(Binding.UserFullName)
                                      ? DisplayExistSignOff ? "*" : null
                                      : Binding.UserFullName;

        public string SupervisorName => Binding == null || string.IsNullOrEmpty(Binding.SupervisorFullName)
                                      ? DisplayExistSignOff ? "*" : null
                                      : Binding.SupervisorFullName;

        /// <summary>
        /// The stored date is converted to local time and formatted with the current culture's
        /// general short pattern "g".
        /// </summary>
        public string Date => Binding == null || Binding.Date.HasValue == false
                                      ? DisplayExistSignOff ? "*" : null
                                      : Binding.Date.Value.ToLocalTime().ToString("g");

        public StakeholderType Type => SignOffListItemDataContract.Type;

        /// <summary>
        /// Adding needs no bound signature, whereas removing and editing below need one.
        /// </summary>
        public bool CanAdd => HavePermissionTo;

        public bool CanRemove => Binding != null && HavePermissionTo;

        public bool CanEdit => Binding != null && HavePermissionTo;

        public bool UseOnlySupervisor => SignOffListItemDataContract.UseOnlySupervisor;

        public bool IsExistSignOff { get; private set; }

        public bool AllSignaturesAreByTheCurrentUser { get; set; }

        /// <summary>
        /// All three of user name, supervisor name and date must be empty, so the "*" placeholder
        /// appears on all three columns together or on none.
        /// </summary>
        private bool DisplayExistSignOff => IsExistSignOff
                                            && Binding != null
                                            && string.IsNullOrEmpty(Binding.UserFullName)
                                            && string.IsNullOrEmpty(Binding.SupervisorFullName)
                                            && !Binding.Date.HasValue;

        /// <summary>
        /// Null when nothing is bound, which makes IsRefused false.
        /// </summary>
        public PatientResponse? PatientResponse => Binding == null ? (PatientResponse?)null : Binding.PatientResponse;

        public bool IsRefused => PatientResponse == Infrastructure.DataContract.Enum.PatientResponse.Refused;

        public bool HasNote
        {
            get
            {
                if (Binding != null
                    && Binding.Note != null
                    && Binding.Note.NoteDetails != null)
                {
                    var nds = Binding.Note.NoteDetails;

                    // Only active note details count; a note whose details are all inactive gives
                    // false.
                    return nds.Any(n => n.Status == TypeState.Active);
                }
                return false;
            }
        }

        /// <summary>
        /// Pharmacist rows also require the pharmacist role. Every row type requires the current
        /// user to hold at least one of the item's role accesses, so an empty RoleAccesses list
        /// always gives false.
        /// </summary>
        public bool HavePermissionTo => ((Type != StakeholderType.Pharmacist) || ViewModelFactory.UserContextManager.HasPharmacistRole())
                                            && SignOffListItemDataContract.RoleAccesses.Any(ViewModelFactory.UserContextManager.HasCurrentUserRoleAccess);

        public string Shortcut
        {
            get
            {
                // Maps each listed stakeholder type to a one-letter code; any other type gives an
                // empty string.
                switch (Type)
                {
                    case StakeholderType.Caregiver:
                        return string.Format("C");
                    case StakeholderType.Pharmacist:
                        return "V";
                    case StakeholderType.Physician:
                        return "P";
                    case StakeholderType.Technician:
                        return "O";
                    case StakeholderType.Nurse:
                        return "R";
                    case StakeholderType.Administrator:
                        return "X";
                    case StakeholderType.Intern:
                        return "I";
                    case StakeholderType.Deliveryman:
                        return "D";
                    default:
                        return "";
                }
            }
        }
        #endregion

        #region Methods

        public override void AssignDataContext(ref PrescriptionServiceSignatureDataContract dataContract)
        {
            // Replaces the caller's reference with the bound contract instead of copying its
            // values into it.
            dataContract = Binding;
        }

        /// <summary>
        /// Navigate is accepted only if the parameters hold a signature contract. Refresh is
        /// accepted if any of the three keys is present. Focus is never accepted.
        /// </summary>
        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            bool result = false;

            switch (requestType)
            {
                case NavigationRequestType.Navigate:
                    result = parameterCollection.Contains<PrescriptionServiceSignatureDataContract>();
                    break;
                case NavigationRequestType.Refresh:
                    result = parameterCollection.ContainsKey(RefreshDataModelParameter)
                             || parameterCollection.ContainsKey(SetDirtyRowParameter)
                             || parameterCollection.ContainsKey(ParameterExistSignOff);
                    break;
                case NavigationRequestType.Focus:
                    break;
                default:
                    break;
            }

            return result;
        }

        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            bool refresh = false;

            switch (requestType)
            {
                case NavigationRequestType.Navigate:
                    SetCurrentPrescriptionServiceSignature(parameterCollection.Item<PrescriptionServiceSignatureDataContract>());
                    refresh = true;
                    break;
                case NavigationRequestType.Refresh:
                    // The key must be present and its value true; a value that is not a bool makes
                    // the cast throw.
                    if (parameterCollection.ContainsKey(SetDirtyRowParameter) && (bool)parameterCollection[SetDirtyRowParameter])
                    {
                        SetDirtyRow();
                        refresh = true;
                    }

                    // IsExistSignOff is only ever set to true here; no code in this class sets it
                    // back to false.
                    if (parameterCollection.ContainsKey(ParameterExistSignOff) && (bool)parameterCollection[ParameterExistSignOff])
                    {
                        IsExistSignOff = true;
                        refresh = true;
                    }

                    // Unlike the two keys above, the mere presence of this key triggers the
                    // refresh, whatever its value.
                    if (parameterCollection.ContainsKey(RefreshDataModelParameter))
                    {
                        RefreshDataModel();
                        refresh = true;
                    }
                    break;
                case NavigationRequestType.Focus:
                    break;
                default:
                    break;
            }

            // Reports whether any branch changed state; Focus, and a Refresh whose flags are
            // false, return false.
            return new NavigationResult(refresh);
        }

        public void SetCurrentPrescriptionServiceSignature(PrescriptionServiceSignatureDataContract prescriptionServiceSignatureDataContract)
        {
            // The row is marked inactive and loading, and dirty flags are cleared, before the new
            // contract is bound. Both flags are restored once the notifications have been raised.
            Active = false;
            Loading = true;
            ClearDirtyFlags();

            Binding = prescriptionServiceSignatureDataContract;

            RefreshDataModel();
            Active = true;
            Loading = false;
        }

        /// <summary>
        /// Only the listed properties are re-notified; IsExistSignOff, PatientResponse, IsRefused,
        /// UseOnlySupervisor and Shortcut are not raised here.
        /// </summary>
        public override void RefreshDataModel()
        {
            RaisePropertyChanged(() => Description);
            RaisePropertyChanged(() => UserName);
            RaisePropertyChanged(() => SupervisorName);
            RaisePropertyChanged(() => Date);
            RaisePropertyChanged(() => Type);
            RaisePropertyChanged(() => CanAdd);
            RaisePropertyChanged(() => CanRemove);
            RaisePropertyChanged(() => CanEdit);
            RaisePropertyChanged(() => HasNote);
        }

        /// <summary>
        /// Re-notifying lets culture-dependent values, such as the "g" date format and the item
        /// name's current text, be read again.
        /// </summary>
        public override void OnLanguageChange(CultureInfo culture)
        {
            base.OnLanguageChange(culture);
            RefreshDataModel();
        }

        /// <summary>
        /// Notifications are raised first, then the three signature columns are flagged dirty, then
        /// IsDirty is raised so bindings pick up the new state.
        /// </summary>
        public override void SetDirtyRow()
        {
            RefreshDataModel();

            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => UserName));
            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => SupervisorName));
            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => Date));

            RaisePropertyChanged(() => IsDirty);
        }

        /// <summary>
        /// Takes the same path as a Navigate request.
        /// </summary>
        public override void SetCurrentModel(PrescriptionServiceSignatureDataContract model)
        {
            SetCurrentPrescriptionServiceSignature(model);
        }

        #endregion
    }
}
