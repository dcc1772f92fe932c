/*
 * A grid row view model for one ThirdPartySpecialConsiderationDataContract held in Binding,
 * exposing its code, dates, exception drug code, note and automatic-selection flags to a
 * third-party settings grid. The owner must subscribe the three Func events before Load or
 * CurrentGroup run, because both invoke them directly. Load uses those events to resolve the
 * patient card, insurance and beneficiary, then RefreshDataModel re-raises change notifications
 * for the displayed properties. Setters come in two families: [NotifyWhenDirty] ones, and
 * "WithoutNotifyWhenDirty" ones that set IsUpdated, which calls the parent grid's DataItemUpdated.
 * Navigation requests deliver the contract, insurance, product id and service date, or ask for a
 * reload, a refresh, dirty marking or an answer to a query.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Globalization;
using Infrastructure.Common.Collection;
using Infrastructure.WPF.ViewModelService;
using Pharmacy.DataContract.Prescription;
using ThirdPartySpecialConsiderationDataContract = Pharmacy.DataContract.Prescription.ThirdPartySpecialConsiderationDataContract;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Note;
using Infrastructure.WPF;
using Infrastructure.DataContract.Helper;
using Pharmacy.Presentation.Converter;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Infrastructure.Common.Helpers;
using Pharmacy.DataContract.Generator;
using Infrastructure.Common.Interfaces;
using Pharmacy.Presentation.ViewModel.Interface;
using System.Linq.Expressions;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Microsoft.Practices.Prism.ViewModel;
using Pharmacy.Common.Helper;

namespace Pharmacy.Presentation.ViewModel
{
    /// <summary>
    /// Registers ViewModelConverter, built from this class and its interface, as this type's
    /// TypeConverter.
    /// </summary>
    [TypeConverter(typeof(Pharmacy.Presentation.ViewModelService.Converter.ViewModelConverter<ThirdPartySettingsGridViewItemModel, IThirdPartySettingsGridViewItemModel>))]
    public class ThirdPartySettingsGridViewItemModel :
        GridViewItemModel<ThirdPartySpecialConsiderationDataContract>,
        IThirdPartySettingsGridViewItemModel
    {

        #region field
        /// <summary>
        /// Copied from the patient card in Load and used only for the localized third segment of
        /// GroupInfo; it keeps its previous value when Load finds no card.
        /// </summary>
        private Beneficiary _beneficiary;
        /// <summary>
        /// The factory passed to the constructor is not called until ClaimingHelper is first read,
        /// and that instance is then reused.
        /// </summary>
        private readonly Lazy<IClaimingHelper> _claimingHelper;
        public IClaimingHelper ClaimingHelper
        {
            get
            {
                return _claimingHelper.Value;
            }
        }

        /// <summary>
        /// Backing field for CannotUpdateItem; changing it re-raises only
        /// IsAutomaticSelectionCanChange.
        /// </summary>
        private bool _cannotUpdateItem;

        /// <summary>
        /// Taken from the base factory in the constructor; its Value is read only once, when
        /// SearchViewModelProgram is first accessed.
        /// </summary>
        private readonly Lazy<ISpecialProgramSearchViewModel> _searchProgramViewModelFactory;

        /// <summary>
        /// Created on the first read of SearchViewModelProgram and reused afterwards, so its event
        /// subscriptions are made only once.
        /// </summary>
        private ISpecialProgramSearchViewModel _searchViewModelProgram;
        /// <summary>
        /// An explicitly assigned group; while it is non-null it takes precedence over the lookup
        /// done through ThirdPartyGroupIdentifierEvent.
        /// </summary>
        private IThirdPartyGroupViewModel _currentGroup;
        private bool _showNote;
        
        /// <summary>
        /// Backing field for IsUpdated; setting it to true also notifies the parent grid.
        /// </summary>
        private bool _isUpdated;
        private bool _isDeleted;

        #endregion

        #region constructor

        /// <summary>
        /// Passes this type's name to the base and wraps the claiming-helper factory in a Lazy, so
        /// no helper is built for rows that never use it.
        /// </summary>
        public ThirdPartySettingsGridViewItemModel(Func<IClaimingHelper> claimingHelper)
            : base(typeof(ThirdPartySettingsGridViewItemModel).Name)
        {
            _claimingHelper = new Lazy<IClaimingHelper>(claimingHelper);
            _searchProgramViewModelFactory = GetViewModelFactory<ISpecialProgramSearchViewModel>();
        }

        #endregion

        #region Implementation of ...

        /// <summary>
        /// Set by the owning grid; while it is null, IsUpdated changes stay local to the row.
        /// </summary>
        public IThirdPartySettingsGridViewModel ThirdPartySettingsGridViewModel { get; set; }


        /// <summary>
        /// Resets ShowNote, resolves PatientCard, Insurance and _beneficiary from the bound
        /// insurance card through the subscribed events, then refreshes every displayed property.
        /// </summary>
        public void Load()
        {
            ShowNote = false;
            // Without a Binding or an insurance card, the lookups are skipped, the earlier
            // PatientCard and Insurance are kept, and only the refresh runs.
            if (Binding != null && Binding.PatientInsuranceCard != null)
            {
                PatientCard = PatientCardFromInsuranceCardEvent(Binding.PatientInsuranceCard);
                if (PatientCard != null)
                {
                    // Insurance and beneficiary are updated only when a card was found. If the
                    // lookup returns null, PatientCard becomes null, the previous Insurance stays,
                    // and GroupInfo then yields null.
                    Insurance = InsuranceCardFromPatientCardEvent(PatientCard);
                    _beneficiary = PatientCard.Beneficiary;
                }
                // Set whenever the binding carries an insurance card, even if the card lookup
                // returned null.
                MustValidateOnClientSide = true;
            }

            RefreshDataModel();
        }

        /// <summary>
        /// Raises PropertyChanged for eleven display properties so the grid re-reads the computed
        /// strings (GroupInfo, Description, Type) as well as the values bound directly to the
        /// contract.
        /// </summary>
        public override void RefreshDataModel()
        {

            RaisePropertyChanged(() => GroupInfo);
            RaisePropertyChanged(() => Description);
            RaisePropertyChanged(() => Type);
            RaisePropertyChanged(() => StartDate);
            RaisePropertyChanged(() => EndDate);
            RaisePropertyChanged(() => Code);
            RaisePropertyChanged(() => ShowNote);
            RaisePropertyChanged(() => Note);
            RaisePropertyChanged(() => ExceptionDrugCode);
            RaisePropertyChanged(() => AutomaticSelection);
            RaisePropertyChanged(() => IsActive);
        }

        /// <summary>
        /// Localized text such as Type, the beneficiary part of GroupInfo and the end-date label in
        /// Description is recomputed by re-raising these properties after the base handles the
        /// culture change.
        /// </summary>
        public override void OnLanguageChange(CultureInfo culture)
        {
            base.OnLanguageChange(culture);
            RefreshDataModel();
        }

        /// <summary>
        /// Refreshes first, then passes ten property names to the base HandleDirtyFlag. IsActive is
        /// not among them because its own setter calls HandleDirtyFlag.
        /// </summary>
        public override void SetDirtyRow()
        {
            RefreshDataModel();
            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => GroupInfo));
            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => Description));
            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => Code));
            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => Type));
            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => StartDate));
            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => EndDate));
            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => ExceptionDrugCode));
            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => ShowNote));
            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => Note));
            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => AutomaticSelection));
        }

        /// <summary>
        /// Set from a Guid navigation parameter or the
        /// "ParameterSpecialConsiderationProductUniqueId" refresh key. It is copied into the search
        /// view model only when that is created, so later changes do not reach an existing search
        /// view model.
        /// </summary>
        private Guid ProductUniqueId { get; set; }

        /// <summary>
        /// Set from a DateTime navigation parameter. Like ProductUniqueId, it is copied into the
        /// search view model only at creation.
        /// </summary>
        private DateTime? ServiceDate { get; set; }
        
        public PatientCardDataContract PatientCard { get; set; }

        public InsuranceDataContract Insurance { get; private set; }

        /// <summary>
        /// Produces "insurance name - generated card number - localized beneficiary", or null when
        /// either insurance or card is missing. The same string is the key passed to
        /// ThirdPartyGroupIdentifierEvent by CurrentGroup.
        /// </summary>
        public string GroupInfo
        {
            get
            {
                if (Insurance == null || PatientCard == null)
                {
                    return null;
                }

                return string.Format("{0} - {1} - {2}",
                    Insurance.Name,
                    CardNumberGenerator.Generate(PatientCard),
                    EnumHelper<Beneficiary>.GetLocalizedText(_beneficiary));
            }
        }

        /// <summary>
        /// Builds the row text from the consideration's description, the exception drug code and
        /// the end date. For example, description "D", code "ABC" and an end date give "D ABC,
        /// &lt;EndDate label&gt; : &lt;short date&gt;".
        /// </summary>
        public string Description
        {
            get
            {
                // Fast path: with neither an end date nor an exception code, the plain description
                // is returned, or null when no consideration is bound.
                if (!EndDate.HasValue && string.IsNullOrEmpty(ExceptionDrugCode))
                {
                    return Binding.SpecialConsideration == null ? null : Binding.SpecialConsideration.Description.Current;
                }

                var description = Binding.SpecialConsideration != null
                    ? Binding.SpecialConsideration.Description.Current
                    : null;

                if (!string.IsNullOrEmpty(ExceptionDrugCode))
                {
                    // string.Format renders a null description as empty, so a row with no
                    // consideration but code "ABC" yields " ABC", with a leading space.
                    description = string.Format("{0} {1}",
                        description,
                        ExceptionDrugCode);
                }

                if (EndDate.HasValue && !string.IsNullOrEmpty(description))
                {
                    // The date uses ToShortDateString, so its layout follows the current culture.
                    description = string.Format("{0}, {1} : {2}", 
                        description, 
                        Resources.ThirdPartySettingsGridViewItemModel.EndDate,
                        EndDate.Value.ToShortDateString());
                }
                else if (EndDate.HasValue)
                {
                    // Reached only when the description is still null or empty, so the text is
                    // just the end-date label and date.
                    description = string.Format("{0} : {1}",
                        Resources.ThirdPartySettingsGridViewItemModel.EndDate,
                        EndDate.Value.ToShortDateString());
                }
                
                return description;
            }
        }

        /// <summary>
        /// Dirty-tracked write of SpecialConsiderationCode; CodeWithoutNotifyWhenDirty writes the
        /// same contract field but reports through IsUpdated instead.
        /// </summary>
        [DataContractAssociation(typeof(ThirdPartySpecialConsiderationDataContract), "SpecialConsiderationCode")]
        public virtual string Code
        {
            get { return Binding.SpecialConsiderationCode; }
            [NotifyWhenDirty]
            set
            {
                Binding.SpecialConsiderationCode = value;
                RaisePropertyChanged(() => Code);
            }
        }
        
        /// <summary>
        /// Reads the bound consideration directly, so it expects Binding.SpecialConsideration to be
        /// set.
        /// </summary>
        public Guid SpecialConsiderationUniqueId
        {
            get
            {
                return Binding.SpecialConsideration.UniqueId;
            }
        }

        /// <summary>
        /// For any consideration that is not an "other" consideration, the literal "????" is shown
        /// as empty and ignored when written back. Any other value, including null, is stored and
        /// sets IsUpdated.
        /// </summary>
        [DataContractAssociation(typeof(ThirdPartySpecialConsiderationDataContract), "SpecialConsiderationCode")]
        public virtual string CodeWithoutNotifyWhenDirty
        {
            get
            {
                if(!SpecialConsiderationHelper.IsOtherSpecialConsideration(Binding.SpecialConsideration) &&
                    Binding.SpecialConsiderationCode != null &&
                    Binding.SpecialConsiderationCode.Equals("????"))
                {
                    return string.Empty;
                }
                return Binding.SpecialConsiderationCode;
            }
            set
            {
                if (!SpecialConsiderationHelper.IsOtherSpecialConsideration(Binding.SpecialConsideration) &&
                    value != null && value.Equals("????"))
                {
                    return;
                }

                Binding.SpecialConsiderationCode = value;
                RaisePropertyChanged(() => CodeWithoutNotifyWhenDirty);
                IsUpdated = true;
            }
        }

        /// <summary>
        /// True for an Authorization-type consideration, or a CodeDUrgence-type one whose code
        /// equals "41", ignoring case. It is false when no consideration is bound.
        /// </summary>
        public bool IsCode41
        {
            get
            {
                return Binding != null && Binding.SpecialConsideration != null
                    && ((Binding.SpecialConsideration.Type.Equals(SpecialConsiderationType.CodeDUrgence) &&
                         Binding.SpecialConsideration.Code.Equals("41", StringComparison.InvariantCultureIgnoreCase)) ||
                        Binding.SpecialConsideration.Type.Equals(SpecialConsiderationType.Authorization));
            }
        }

        /// <summary>
        /// Negation of IsAutorisation, so it is also true when no Binding or consideration is
        /// present.
        /// </summary>
        public bool IsNotAutorisation
        {
            get
            {
                return !IsAutorisation;
            }
        }

        public bool IsAutorisation
        {
            get
            {
                return Binding != null && Binding.SpecialConsideration != null
                    && Binding.SpecialConsideration.Type == SpecialConsiderationType.Authorization;
            }
        }

        /// <summary>
        /// A flags value: the setter re-raises every property derived from it
        /// (IsAutomaticSelection, IsActive, IsDeletable, ThirdPartyCodeSource), so the grid updates
        /// all of them together.
        /// </summary>
        [DataContractAssociation(typeof(ThirdPartySpecialConsiderationDataContract), "AutomaticSelection")]
        public SpecialConsiderationAutomaticSelection AutomaticSelection
        {
            get
            {
                return Binding.AutomaticSelection;
            }
            [NotifyWhenDirty]
            set
            {
                Binding.AutomaticSelection = value;
                RaisePropertyChanged(() => AutomaticSelection);
                RaisePropertyChanged(() => IsAutomaticSelection);
                RaisePropertyChanged(() => IsActive);
                RaisePropertyChanged(() => IsDeletable);
                RaisePropertyChanged(() => ThirdPartyCodeSource);
            }
        }

        /// <summary>
        /// True when either the AutomaticSelection flag or the Notification flag is set, regardless
        /// of the Disabled flag.
        /// </summary>
        public virtual bool IsAutomaticSelection
        {
            get
            {
                return AutomaticSelection.HasFlag(SpecialConsiderationAutomaticSelection.AutomaticSelection) ||
                    AutomaticSelection.HasFlag(SpecialConsiderationAutomaticSelection.Notification);
            }
        }

        /// <summary>
        /// Lets the grid offer the active toggle only for automatic or notification rows that the
        /// owner has not locked through CannotUpdateItem.
        /// </summary>
        public virtual bool IsAutomaticSelectionCanChange
        {
            get
            {
                return IsAutomaticSelection && !CannotUpdateItem;
            }
        }

        /// <summary>
        /// Raises IsAutomaticSelectionCanChange on every assignment, even when the value is
        /// unchanged.
        /// </summary>
        public bool CannotUpdateItem
        {
            get
            {
                return _cannotUpdateItem;
            }
            set
            {
                _cannotUpdateItem = value;
                RaisePropertyChanged(() => IsAutomaticSelectionCanChange);
            }
        }

        /// <summary>
        /// Active means the Disabled flag is clear. The setter adds or removes only that flag
        /// through the AutomaticSelection setter, so the source flags are kept. For example,
        /// AutomaticSelection|Disabled set to true becomes AutomaticSelection.
        /// </summary>
        public bool IsActive
        {
            get { return !AutomaticSelection.HasFlag(SpecialConsiderationAutomaticSelection.Disabled); }
            [NotifyWhenDirty]
            set
            {
                // Assignments are ignored while the value is exactly None.
                if (AutomaticSelection == SpecialConsiderationAutomaticSelection.None)
                {
                    return;
                }

                if (value)
                {
                    AutomaticSelection &= ~SpecialConsiderationAutomaticSelection.Disabled;
                }
                else
                {
                    AutomaticSelection |= SpecialConsiderationAutomaticSelection.Disabled;
                }

                RaisePropertyChanged(() => IsActive);
                // IsActive is reported dirty here because SetDirtyRow does not include it.
                HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => IsActive));
            }
        }

        /// <summary>
        /// Only manual rows, with neither the automatic nor the notification flag, can be deleted;
        /// the "IsDeletable" refresh query returns this value.
        /// </summary>
        public bool IsDeletable
        {
            get { return !IsAutomaticSelection; }
        }

        public string CodeInputMask
        {
            // Asks InputMaskHelper for the SpecialConsiderationCode mask, chosen by the bound
            // consideration's type.
            get { return InputMaskHelper<ThirdPartySpecialConsiderationDataContract>.InputMask("SpecialConsiderationCode", typeof(SpecialConsiderationType), Binding.SpecialConsideration.Type); }
        }

        public string Type
        {
            get
            {
                return  Binding.SpecialConsideration == null ? 
                    null : 
                    SpecialConsiderationTypeConverter.GetLocalizeText(Binding.SpecialConsideration.Type);
            }
        }

        /// <summary>
        /// The AutomaticSelection flag is checked before Notification, so a value carrying both
        /// shows the automatic source; rows with neither show the manual source.
        /// </summary>
        public string ThirdPartyCodeSource
        {
            get
            {
                if(AutomaticSelection.HasFlag(SpecialConsiderationAutomaticSelection.AutomaticSelection))
                {
                    return Pharmacy.Presentation.ViewModel.Resources.ThirdPartySettingsGridViewItemModel.SourceAuto;
                }
                if (AutomaticSelection.HasFlag(SpecialConsiderationAutomaticSelection.Notification))
                {
                    return Resources.ThirdPartySettingsGridViewItemModel.SourceNotification;
                }

                return Resources.ThirdPartySettingsGridViewItemModel.SourceManual;
            }
        }

        public bool IsSpecialConsideration
        {
            get
            {
                return !IsOtherSpecialConsideration;
            }
        }

        public bool IsOtherSpecialConsideration
        {
            get
            {
                return SpecialConsiderationHelper.IsOtherSpecialConsideration(Binding.SpecialConsideration);
            }
        }

        /// <summary>
        /// The setter returns early when the new value equals the current one, so no write and no
        /// notification happen for unchanged dates.
        /// </summary>
        public virtual DateTime? StartDate
        {
            get { return Binding.StartDate; }
            [NotifyWhenDirty]
            set
            {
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
            get { return Binding.EndDate; }
            [NotifyWhenDirty]
            set
            {
                if (GetValue(() => EndDate).Equals(value))
                {
                    return;
                }

                Binding.EndDate = value;
                RaisePropertyChanged(() => EndDate);
            }
        }

        /// <summary>
        /// Same equality guard as StartDate, but it raises StartDate so cells bound to that name
        /// refresh, and it marks the row through IsUpdated.
        /// </summary>
        public virtual DateTime? StartDateWithoutNotifyWhenDirty
        {
            get { return Binding.StartDate; }
            set
            {
                if (GetValue(() => StartDate).Equals(value))
                {
                    return;
                }

                Binding.StartDate = value;
                RaisePropertyChanged(() => StartDate);
                IsUpdated = true;
            }
        }

        /// <summary>
        /// Mirror of StartDateWithoutNotifyWhenDirty for the end date.
        /// </summary>
        public virtual DateTime? EndDateWithoutNotifyWhenDirty
        {
            get { return Binding.EndDate; }
            set
            {
                if (GetValue(() => EndDate).Equals(value))
                {
                    return;
                }

                Binding.EndDate = value;
                RaisePropertyChanged(() => EndDate);
                IsUpdated = true;
            }
        }

        /// <summary>
        /// Built on first read. It receives the current insurance, product id and service date, and
        /// is seeded with the current exception code. Typed text is pushed back into
        /// ExceptionDrugCodeWithoutNotifyWhenDirty.
        /// </summary>
        public ISpecialProgramSearchViewModel SearchViewModelProgram
        {
            get
            {
                if (_searchViewModelProgram == null)
                {
                    // The field is assigned before the handlers are attached. When
                    // ExceptionDrugCodeWithoutNotifyWhenDirty re-enters this getter from a search
                    // event, it finds the cached instance instead of creating another.
                    _searchViewModelProgram = _searchProgramViewModelFactory.Value;

                    _searchViewModelProgram.SearchResultChosenEvent += SpecialProgramSearchViewModelSearchResultChosenEvent;

                    _searchViewModelProgram.CurrentInsurance = Insurance;
                    _searchViewModelProgram.ProductUniqueId = ProductUniqueId;
                    _searchViewModelProgram.ServiceDate = ServiceDate;
                    _searchViewModelProgram.SetSearchStringValue(ExceptionDrugCodeWithoutNotifyWhenDirty, false);

                    _searchViewModelProgram.SearchStringChangedEvent += (s, e) => IsUpdated = true;
                    // Typed text is upper-cased before storage, so "abc" becomes "ABC"; null and
                    // empty are stored unchanged.
                    _searchViewModelProgram.SearchStringChangingEvent += (s, e) => ExceptionDrugCodeWithoutNotifyWhenDirty = !string.IsNullOrEmpty(e.NewValue) ? e.NewValue.ToUpper() : e.NewValue;
                }
                return _searchViewModelProgram;
            }

        }

        /// <summary>
        /// Ignores empty choices. Otherwise it expects a SpecialProgramDataContract and stores its
        /// code through the non-dirty setter, which syncs the search text and sets IsUpdated.
        /// </summary>
        private void SpecialProgramSearchViewModelSearchResultChosenEvent(object sender, SearchResultChosenEventArgs e)
        {
            if (e.Choice == null || e.Choice.Value == null)
            {
                return;
            }

            var specialProgram = (SpecialProgramDataContract) e.Choice.Value;
            ExceptionDrugCodeWithoutNotifyWhenDirty = specialProgram.Code;
        }
        
        /// <summary>
        /// Dirty-tracked write; unlike ExceptionDrugCodeWithoutNotifyWhenDirty, it does not update
        /// the search view model's text.
        /// </summary>
        public virtual string ExceptionDrugCode
        {
            get { return Binding.ExceptionDrugCode; }
            [NotifyWhenDirty]
            set
            {              
                Binding.ExceptionDrugCode = value;
                RaisePropertyChanged(() => ExceptionDrugCode);
            }
        }

        /// <summary>
        /// Writes the contract, then pushes the value into the search box (creating the search view
        /// model on first use), raises both property names and sets IsUpdated.
        /// </summary>
        public virtual string ExceptionDrugCodeWithoutNotifyWhenDirty
        {
            get
            {
                return Binding.ExceptionDrugCode;
            }
            set
            {
                Binding.ExceptionDrugCode = value;
                SearchViewModelProgram.SetSearchStringValue(value, false);
                RaisePropertyChanged(() => ExceptionDrugCode);
                RaisePropertyChanged(() => ExceptionDrugCodeWithoutNotifyWhenDirty);
                IsUpdated = true;
            }
        }

        /// <summary>
        /// True only for CodeDUrgence- or Authorization-type considerations; false when none is
        /// bound.
        /// </summary>
        public Boolean IsEditabled
        {
            get
            {
                return Binding.SpecialConsideration != null 
                    && (Binding.SpecialConsideration.Type.Equals(SpecialConsiderationType.CodeDUrgence) ||
                    Binding.SpecialConsideration.Type.Equals(SpecialConsiderationType.Authorization));
            }
        }

        /// <summary>
        /// Without an explicit group, each read asks ThirdPartyGroupIdentifierEvent again using
        /// GroupInfo, which may be null. The result is not cached.
        /// </summary>
        public IThirdPartyGroupViewModel CurrentGroup {
            get
            {
                if (_currentGroup != null)
                {
                    return _currentGroup;
                }
                return ThirdPartyGroupIdentifierEvent(GroupInfo);
            }
            set { _currentGroup = value; }
        }

        public virtual NoteDataContract Note { get { return Binding.Note; } [NotifyWhenDirty] set { Binding.Note = value; RaisePropertyChanged(() => Note); } }

        /// <summary>
        /// Equality guard avoids raising PropertyChanged when the value does not change.
        /// </summary>
        public bool ShowNote
        {
            get { return _showNote; }
            set { if (_showNote == value) return; _showNote = value; RaisePropertyChanged(() => ShowNote); }
        }

        /// <summary>
        /// Raises no PropertyChanged. Each assignment of true calls the parent's DataItemUpdated
        /// again, even if the row was already updated; assigning false only clears the flag.
        /// </summary>
        public bool IsUpdated { 
            get
            {
                return _isUpdated;
            }
            set
            {
                _isUpdated = value;

                if (_isUpdated && ThirdPartySettingsGridViewModel != null)
                {
                    ThirdPartySettingsGridViewModel.DataItemUpdated();
                }
            }
        }

        public bool IsDeleted
        {
            get
            {
                return _isDeleted;
            }
            set
            {
                _isDeleted = value;
                RaisePropertyChanged(() => IsDeleted);
            }
        }

        /// <summary>
        /// These events return values. If several handlers are subscribed, the caller receives the
        /// last handler's result.
        /// </summary>
        public event Func<DataContractBase, PatientCardDataContract> PatientCardFromInsuranceCardEvent;
        public event Func<PatientCardDataContract, InsuranceDataContract> InsuranceCardFromPatientCardEvent;
        public event Func<string, IThirdPartyGroupViewModel> ThirdPartyGroupIdentifierEvent;

        #endregion

        #region Nouvelle implementation du front-end
        private bool _isNew;

        public bool IsNew
        {
            get
            {
                return _isNew;
            }
            set
            {
                _isNew = value;
                RaisePropertyChanged(() => IsNew);
            }
        }

        #endregion

        /// <summary>
        /// A Refresh is accepted for any known key or an insurance contract, a Navigate for any of
        /// four parameter types, and a Focus never.
        /// </summary>
        protected override bool IsNavigationTarget(NavigationRequestType requestType, Pharmacy.Presentation.ViewportManager.ViewParameterCollection parameterCollection)
        {
            var returnValue = false;

            switch (requestType)
            {
                case NavigationRequestType.Refresh:
                    returnValue = (parameterCollection.ContainsKey("CardUniqueId") ||
                                   parameterCollection.ContainsKey("IsDeletable") ||
                                   parameterCollection.ContainsKey("Load") ||
                                   parameterCollection.Contains<InsuranceDataContract>() ||
                                   parameterCollection.ContainsKey(RefreshDataModelParameter) ||
                                   parameterCollection.ContainsKey(SetDirtyRowParameter));
                    break;
                case NavigationRequestType.Navigate:  
                    returnValue = parameterCollection.Contains<ThirdPartySpecialConsiderationDataContract>() || parameterCollection.Contains<InsuranceDataContract>() || parameterCollection.Contains<Guid>() || parameterCollection.Contains<DateTime>();
                    break;
                case NavigationRequestType.Focus:
                    break;
            }

            return returnValue;
        }

        /// <summary>
        /// Turns off Active and turns on Loading and clears dirty flags before assigning the new
        /// contract. The newly bound row therefore starts with no dirty state carried over, and the
        /// flags are restored after the refresh.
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

        /// <summary>
        /// Navigate copies the parameters into the row. Refresh either answers a query and returns
        /// at once, or performs Load, refresh and dirty marking in that order, whichever keys are
        /// present.
        /// </summary>
        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, Pharmacy.Presentation.ViewportManager.ViewParameterCollection parameterCollection)
        {
            var shouldNotifyNavigation = false;
            switch (requestType)
            {
                case NavigationRequestType.Navigate:
                    if (parameterCollection.Contains<ThirdPartySpecialConsiderationDataContract>())
                    {
                        Binding = parameterCollection.Item<ThirdPartySpecialConsiderationDataContract>();
                        RefreshDataModel();
                        shouldNotifyNavigation = true;
                    }
                    if (parameterCollection.Contains<InsuranceDataContract>())
                    {
                        // Insurance is replaced without a refresh, so GroupInfo updates only on
                        // the next RefreshDataModel.
                        Insurance = parameterCollection.Item<InsuranceDataContract>();
                        shouldNotifyNavigation = true;
                    }
                    if (parameterCollection.Contains<Guid>())
                    {
                        // The product id and service date are stored silently; a request carrying
                        // only these does not ask for notification.
                        ProductUniqueId = parameterCollection.Item<Guid>();
                    }

                    if (parameterCollection.Contains<DateTime>())
                    {
                        ServiceDate = parameterCollection.Item<DateTime>();
                    }

                break;
                case NavigationRequestType.Refresh:
                    if (parameterCollection.ContainsKey("CardUniqueId"))
                    {
                        // Query: the second value says whether this row's card matches the given
                        // id, and it is false when no card is loaded. Any later keys in the same
                        // request are not processed.
                        return new NavigationResult(
                            true,
                            PatientCard != null &&
                            PatientCard.Card.UniqueId.Equals(
                                (Guid)parameterCollection["CardUniqueId"]));
                    }
                    else if (parameterCollection.ContainsKey("IsDeletable"))
                    {
                        return new NavigationResult(
                            true,
                            IsDeletable);
                    }

                    // A "Load" key whose value is false does nothing.
                    if (parameterCollection.ContainsKey("Load") && (bool)parameterCollection["Load"])
                    {
                        Load();
                        shouldNotifyNavigation = true;
                    }

                    if (parameterCollection.ContainsKey(RefreshDataModelParameter))
                    {
                        RefreshDataModel();
                        shouldNotifyNavigation = true;
                    }

                    if (parameterCollection.ContainsKey(SetDirtyRowParameter) && (bool)parameterCollection[SetDirtyRowParameter])
                    {
                        SetDirtyRow();
                        shouldNotifyNavigation = true;
                    }

                    if (parameterCollection.ContainsKey("ParameterSpecialConsiderationProductUniqueId"))
                    {
                        // Stored without requesting notification, and not forwarded to a search
                        // view model that already exists.
                        ProductUniqueId = (Guid)parameterCollection["ParameterSpecialConsiderationProductUniqueId"];
                    }
                    break;
                case NavigationRequestType.Focus:
                    break;
            }

            return new NavigationResult(shouldNotifyNavigation, null);
        }

        /// <summary>
        /// Hands the current Binding back through the ref parameter, replacing whatever the caller
        /// passed.
        /// </summary>
        public override void AssignDataContext(ref ThirdPartySpecialConsiderationDataContract dataContract)
        {
            dataContract = Binding;
        }

        /// <summary>
        /// Routes the base model swap through SetCurrentThirdPartySpecialConsideration, so dirty
        /// flags are cleared and Active/Loading are toggled around the change.
        /// </summary>
        public override void SetCurrentModel(ThirdPartySpecialConsiderationDataContract model)
        {
            SetCurrentThirdPartySpecialConsideration(model);
        }
    }
}
