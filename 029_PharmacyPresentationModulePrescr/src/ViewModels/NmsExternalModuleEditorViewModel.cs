/*
 * Provides view models for editing the special considerations attached to a third-party insurance
 * group. The editor view model receives a new-or-existing flag, a group view model (used as a
 * persistence service) and one special-consideration record. It passes the record's note to the
 * note grid and then calls Load. The grid item model wraps one special-consideration record:
 * editable properties write straight into the bound record and raise change notifications, while
 * read-only ones derive display text from the record's nested special consideration. The group
 * view model holds an insurance, shows its localized name, and builds a fresh group contract on
 * request.
 */
using System;
using System.ComponentModel;
using Infrastructure.Common;
using Infrastructure.Common.Exception;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using Infrastructure.Proxy;
using Infrastructure.Workflow.Client;
using Infrastructure.WPF;
using Microsoft.Practices.Prism.ViewModel;
using CommonServiceLocator;
using Pharmacy.Common;
using Pharmacy.Common.Helper;
using Pharmacy.DataContract;
using Pharmacy.DataContract.Note;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Container;
using static Pharmacy.Presentation.Container.Event.Prescription.NmsExternalModuleGridViewItemModelEvent;
using Pharmacy.Presentation.Container.Interface.Prescription;
using Pharmacy.Presentation.Converter;
using Pharmacy.Presentation.Module.Note.ViewModels;
using Pharmacy.Presentation.Module.Prescription.Helper;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModelService.Converter;
using Pharmacy.Presentation.ViewModelService.Persistence;
using Pharmacy.Presentation.ViewportManager;
using Telerik.Windows.Controls;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using System.ServiceModel;
using Pharmacy.Presentation.ViewModelService.Navigation;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
	/// <summary>
	/// Editor for a single special consideration of a third-party group; the group contract type
	/// parameter ties it to the group view model's persistence data.
	/// </summary>
	[TypeConverter(typeof(ViewModelConverter<NmsExternalModuleEditorViewModel, INmsExternalModuleEditorViewModel>))]
    public class NmsExternalModuleEditorViewModel : ThirdPartySettingsEditorViewModel<NmsExternalModuleGroupViewModelDataContract>, INmsExternalModuleEditorViewModel
    {
        #region Constructors

        public NmsExternalModuleEditorViewModel() : base()
        {            
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Active is switched off and Loading on while the new data is bound, and both are restored
        /// only after Load has run. Dirty flags are cleared before the new record is assigned, so
        /// state from the previous record does not carry over.
        /// </summary>
        public void SetNmsExternalModuleEditorData(bool isNewOne,INmsExternalModuleGroupViewModel externalModuleGroupViewModel,
            ThirdPartySpecialConsiderationDataContract thirdPartySpecialConsideration)
        {
            Active = false;
            Loading = true;

            ClearDirtyFlags();
            this.IsNewOne = isNewOne;
            // The cast throws InvalidCastException if the supplied group view model does not also
            // implement IPersistenceService for the group contract.
            PrescriptionThirdPartyGroup = (IPersistenceService<NmsExternalModuleGroupViewModelDataContract>)externalModuleGroupViewModel;
            Binding = thirdPartySpecialConsideration;

            // With no bound record the note grid receives null as its current note.
            var noteData = Binding != null ? Binding.Note : null;
            NoteGridViewModel.SetCurrentNote(noteData);
            // Load runs last because it relies on the flag, the group and the binding set above.
            Load();

            Active = true;
            Loading = false;
        }

		#endregion

        #region Protected methods

        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            // Every navigation request throws, so this editor is driven only through
            // SetNmsExternalModuleEditorData.
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }

        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }

        #endregion
    }


    /// <summary>
    /// One grid row wrapping a ThirdPartySpecialConsiderationDataContract; its editable properties
    /// read from and write to Binding directly.
    /// </summary>
    [TypeConverter(typeof(ViewModelConverter<NmsExternalModuleGridViewItemModel, INmsExternalModuleGridViewItemModel>))]
    public class NmsExternalModuleGridViewItemModel : GridViewItemModel<ThirdPartySpecialConsiderationDataContract>, INmsExternalModuleGridViewItemModel
    {
        #region Fields

        private bool _showNote;

        #endregion

        #region Constructors

        public NmsExternalModuleGridViewItemModel() : base(typeof(NmsExternalModuleGridViewItemModel).Name)
        {
        }

        #endregion

        #region Properties

        public string Description
        {
            get
            {
                // Null when the record has no nested SpecialConsideration, otherwise the
                // current-language description text.
                return Binding.SpecialConsideration == null ? null : Binding.SpecialConsideration.Description.Current;
            }
        }

        /// <summary>
        /// Maps Code onto the contract's SpecialConsiderationCode member.
        /// </summary>
        [DataContractAssociation(typeof(ThirdPartySpecialConsiderationDataContract), "SpecialConsiderationCode")]
        public virtual string Code
        {
            get
            {
                return Binding.SpecialConsiderationCode;
            }
            [NotifyWhenDirty]
            set
            {
                Binding.SpecialConsiderationCode = value;
                RaisePropertyChanged(() => Code);
            }
        }

        /// <summary>
        /// Every row reports itself deletable.
        /// </summary>
        public bool IsDeletable { get { return true; } }

        public string Type
        {
            get
            {
                // Localized text of the special consideration type; null when the nested special
                // consideration is missing.
                return Binding.SpecialConsideration == null ? null : SpecialConsiderationTypeConverter.GetLocalizeText(Binding.SpecialConsideration.Type);
            }
        }

        public bool IsSpecialConsideration
        {
            // Always the opposite of IsOtherSpecialConsideration.
            get { return !IsOtherSpecialConsideration; }
        }

        public bool IsOtherSpecialConsideration
        {
            get
            {
                // Classification is delegated entirely to SpecialConsiderationHelper.
                return SpecialConsiderationHelper.IsOtherSpecialConsideration(Binding.SpecialConsideration);
            }
        }

        public virtual DateTime? StartDate
        {
            get
            {
                return Binding.StartDate;
            }
            [NotifyWhenDirty]
            set
            {
                // An unchanged value returns early, so assigning the same start date twice writes
                // and notifies only once.
                if (GetValue(() => StartDate).Equals(value))
                {
                    return;
                }

                Binding.StartDate = value;
                RaisePropertyChanged(() => StartDate);
            }
        }

        public virtual DateTime? EndDate
        {
            get
            {
                return Binding.EndDate;
            }
            [NotifyWhenDirty]
            set
            {
                // Same early return as StartDate. Code, ExceptionDrugCode and Note have no such
                // check, so they always write and notify.
                if (GetValue(() => EndDate).Equals(value))
                {
                    return;
                }

                Binding.EndDate = value;
                RaisePropertyChanged(() => EndDate);
            }
        }

        public virtual string ExceptionDrugCode
        {
            get
            {
                return Binding.ExceptionDrugCode;
            }
            [NotifyWhenDirty]
            set
            {
                Binding.ExceptionDrugCode = value;
                RaisePropertyChanged(() => ExceptionDrugCode);
            }
        }

        public bool IsEditabled
        {
            get
            {
                // True only when the type is ExemptedFromClaiming; false when the nested special
                // consideration is missing.
                return Binding.SpecialConsideration == null ? false : Binding.SpecialConsideration.Type.Equals(SpecialConsiderationType.ExemptedFromClaiming);
            }
        }

        public INmsExternalModuleGroupViewModel CurrentGroup
        {
            get
            {
                // A new identifier event is raised on every read. The owning group is whatever the
                // event's handler places in Argument.Result.
                var identifierEvent = new ThirdPartyGroupIdentifierEvent(this, null);
                Raise(identifierEvent);

                return (INmsExternalModuleGroupViewModel)identifierEvent.Argument.Result;
            }
        }

        public virtual NoteDataContract Note
        {
            get
            {
                return this.Binding.Note;
            }

            [NotifyWhenDirty]
            set
            {
                this.Binding.Note = value;

                this.RaisePropertyChanged(() => this.Note);
            }
        }

        /// <summary>
        /// Display state kept on the row itself, not in the bound record; only a real change raises
        /// a notification.
        /// </summary>
        public bool ShowNote
        {
            get
            {
                return _showNote;
            }
            set
            {
                if (_showNote == value)
                {
                    return;
                }

                _showNote = value;
                RaisePropertyChanged(() => ShowNote);
            }
        }

        #endregion

        #region Methods

        #region Public Methods

        public override void AssignDataContext(ref ThirdPartySpecialConsiderationDataContract dataContract)
        {
            // Hands back the bound record itself instead of building a new contract, unlike the
            // group's AssignDataContext.
            dataContract = Binding;
        }

        public void LoadNmsExternalModuleGridItem()
        {
            // Notes start hidden on each load. Client-side validation is enabled only when a
            // record is bound.
            ShowNote = false;
            if (Binding != null)
            {
                MustValidateOnClientSide = true;
            }

            RefreshDataModel();
        }

        /// <summary>
        /// Raises a notification for every displayed property so bindings re-read after Binding is
        /// replaced or the language changes.
        /// </summary>
        public override void RefreshDataModel()
        {
            RaisePropertyChanged(() => Description);
            RaisePropertyChanged(() => Type);

            RaisePropertyChanged(() => StartDate);
            RaisePropertyChanged(() => EndDate);

            RaisePropertyChanged(() => Code);

            RaisePropertyChanged(() => ShowNote);
            RaisePropertyChanged(() => Note);

            RaisePropertyChanged(() => ExceptionDrugCode);
        }

        public override void SetDirtyRow()
        {
            // Refreshes first, then marks each property, including the derived Description and
            // Type, through HandleDirtyFlag.
            RefreshDataModel();

            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => Description));
            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => Code));
            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => Type));

            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => StartDate));
            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => EndDate));

            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => ExceptionDrugCode));
            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => ShowNote));
            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => Note));

        }

        /// <summary>
        /// Same Active/Loading bracket as the editor. Dirty flags are cleared before the record is
        /// swapped, and the UI is refreshed against the new record.
        /// </summary>
        public void SetCurrentThirdPartySpecialConsideration(ThirdPartySpecialConsiderationDataContract thirdPartySpecialConsiderationDataContract)
        {
            Active = false;
            Loading = true;

            ClearDirtyFlags();

            Binding = thirdPartySpecialConsiderationDataContract;
            RefreshDataModel();

            Active = true;
            Loading = false;
        }

        public override void SetCurrentModel(ThirdPartySpecialConsiderationDataContract model)
        {
            // Base-class entry point routed to the same loading path.
            SetCurrentThirdPartySpecialConsideration(model);
        }

        public override void OnLanguageChange(System.Globalization.CultureInfo culture)
        {
            // The base handler runs first, then the refresh re-reads the localized Description and
            // Type.
            base.OnLanguageChange(culture);
            RefreshDataModel();            
        }

        #endregion

        #region Protected methods

        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }

        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }

        #endregion

        #endregion
    }

    /// <summary>
    /// Group header for the special considerations of one insurance; its displayed text is the
    /// insurance name.
    /// </summary>
    public class NmsExternalModuleGroupViewModel : ContainerViewModel, INmsExternalModuleGroupViewModel
    {
        #region Fields

        private InsuranceDataContract _insurance;

        #endregion

        #region constructors

        public NmsExternalModuleGroupViewModel() : base(typeof(NmsExternalModuleGroupViewModel).Name)
        {

        }

        #endregion

        #region Properties

        public InsuranceDataContract Insurance
        {
            get
            {
                return _insurance;
            }
            set
            {
                // Notifies GroupInfo rather than Insurance, because GroupInfo is the value derived
                // from it.
                _insurance = value;
                RaisePropertyChanged(() => GroupInfo);
            }
        }

        public string GroupInfo
        {
            get
            {
                // Null when no insurance is set, otherwise the insurance name in the current
                // language.
                return Insurance == null ? null : Insurance.Name.Current;
            }
        }

        #endregion

        #region Methods

        #region Public Methods

        public override void OnLanguageChange(System.Globalization.CultureInfo culture)
        {
            // Re-raises GroupInfo so the localized insurance name is read again.
            RaisePropertyChanged(() => GroupInfo);            
        }

        public bool IsActive
        {
            // Always true; the value is copied into the contract built by AssignDataContext.
            get { return true; }
        }

        public void AssignDataContext(ref NmsExternalModuleGroupViewModelDataContract dataContract)
        {
            // Replaces whatever the caller passed with a new contract on each call, carrying the
            // current insurance and the constant IsActive.
            dataContract = new NmsExternalModuleGroupViewModelDataContract
            {
                Insurance = Insurance,
                IsActive = IsActive,
            };
        }

        /// <summary>
        /// Uses the same Active/Loading bracket and dirty-flag reset as the other setters before
        /// the insurance is replaced.
        /// </summary>
        public void SetNmsExternalModuleGroupData(InsuranceDataContract insuranceData)
        {
            Active = false;
            Loading = true;

            ClearDirtyFlags();

            Insurance = insuranceData;
            RaisePropertyChanged(() => GroupInfo);

            Active = true;
            Loading = false;
        }

        #endregion

        #region ProtectedMethod
        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            // As with the other two view models, any navigation request throws; data arrives only
            // through SetNmsExternalModuleGroupData.
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }

        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }

        #endregion

        #endregion
    }
}
