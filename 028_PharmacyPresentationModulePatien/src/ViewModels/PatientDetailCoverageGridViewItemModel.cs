/*
 * Backs one row of the patient's insurance coverage grid, built around a PatientCardDataContract
 * held in Binding. PatientCoverageGridItemLoad asks the parent coverage view model for the card
 * and insurer matching Binding and caches them, and the display properties then read from those
 * caches and from Binding. Edits to priority, claiming status and beneficiary go straight into
 * Binding and mark properties dirty, and BeginEdit and Rollback snapshot and restore a subset of
 * Binding's fields. A command fetches the RAMQ cumulative contribution through the patient
 * controller and fills ClaimResults from the asynchronous callback.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using Infrastructure.Common;
using Infrastructure.Common.Exception;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Generator;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModelService.Converter;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;


namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    /// <summary>
    /// Row view model for one patient card, with the card and insurer data resolved from the parent
    /// coverage view model rather than held in the card contract itself.
    /// </summary>
    [TypeConverter(typeof (ViewModelConverter<PatientDetailCoverageGridViewItemModel, IPatientDetailCoverageGridViewItemModel>))]
    public class PatientDetailCoverageGridViewItemModel : GridViewItemModel<PatientCardDataContract>, IPatientDetailCoverageGridViewItemModel
    {
        #region Attributes
        internal const string IsClaimingPropertyName = "IsClaiming";
        private CardDataContract _card;
        private InsuranceDataContract _insurance;
        private string _contactInfo;
        /// <summary>
        /// Snapshot target for BeginEdit; it is created once and reused, so each BeginEdit
        /// overwrites the previous snapshot.
        /// </summary>
        private readonly PatientCardDataContract _backup;
        /// <summary>
        /// Cached copy of Binding.Beneficiary that the Beneficiary property returns;
        /// RefreshBeneficiary resynchronises it with Binding.
        /// </summary>
        private Beneficiary? _beneficiary;
        private readonly Lazy<IShellConfigurationManager> _configurationManager;
        private readonly Lazy<IPatientController> _patientController;
        private bool _isRamqCard;
        private bool _isRamqCumulativeContributionToolTipLoading;

        #endregion

        #region Properties
        public IPatientDetailCoverageViewModel PatientDetailCoverageViewModel { get; set; }

        private IShellConfigurationManager ConfigurationManager => _configurationManager.Value;

        public IPatientController PatientController => _patientController.Value;

        #endregion

        #region Constructor

        /// <summary>
        /// The factories are wrapped in Lazy, so the configuration manager and controller are
        /// resolved only on first access and then reused.
        /// </summary>
        public PatientDetailCoverageGridViewItemModel(Func<IShellConfigurationManager> configurationManager, Func<IPatientController> patientController) : base(typeof(PatientDetailCoverageGridViewItemModel).Name)
        {
            _configurationManager = new Lazy<IShellConfigurationManager>(configurationManager);
            _patientController = new Lazy<IPatientController>(patientController);
            _backup = new PatientCardDataContract();
            DisplayRamqCumulativeContributionCommand = new DelegateCommand(DisplayRamqCumulativeContributionCommandExecute);
            ClaimResults = new Helpers.ObservableConcurrentCollection<ClaimResultItemViewModel>();
        }
        #endregion

        #region Methods

        #region Public

        /// <summary>
        /// Expects Binding and PatientDetailCoverageViewModel to be set first; with no parent view
        /// model, the card and insurer stay as they were and IsRamqCard becomes false.
        /// </summary>
        public void PatientCoverageGridItemLoad()
        {
            if (PatientDetailCoverageViewModel != null)
            {
                _card = PatientDetailCoverageViewModel.GetInsuranceCardFromPatient(Binding);
            }
            if (PatientDetailCoverageViewModel != null)
            {
                _insurance = PatientDetailCoverageViewModel.GetInsuranceFromPatient(Binding);
            }
            // Only the insurer's phone number is used as contact information; a missing insurer or
            // empty number gives an empty string.
            _contactInfo = _insurance != null && !string.IsNullOrEmpty(_insurance.PhoneNumber) ? _insurance.PhoneNumber : string.Empty;
            IsRamqCard = PatientDetailCoverageViewModel != null && PatientDetailCoverageViewModel.IsRamqCard(Binding);
            // The getter reads Binding.Priority, so this assignment meets the setter's equality
            // check and marks nothing dirty.
            InsurancePriority = Binding.Priority;
            _beneficiary = Binding.Beneficiary;
            RefreshDataModel();
        }

        public bool HasComment => Binding != null && !string.IsNullOrEmpty(Binding.Comment); 

        public string Comment
        {
            get
            {
                if (Binding == null)
                {
                    return null;
                }

                return Binding.Comment;
            }
        }

        /// <summary>
        /// Re-raises change notifications for every displayed value, because most of them are
        /// computed from the cached card, insurer or Binding and have no setter of their own to
        /// raise them.
        /// </summary>
        public override void RefreshDataModel()
        {
            RaisePropertyChanged(() => InsuranceName);
            RaisePropertyChanged(() => InsuranceNameMustDisplayTooltip);
            RaisePropertyChanged(() => InsuranceCardName);
            RaisePropertyChanged(() => CardNumber);
            RaisePropertyChanged(() => ContactInformation);
            RaisePropertyChanged(() => Beneficiary);
            RaisePropertyChanged(() => IsClaiming);
            RaisePropertyChanged(() => InsurancePriority);
            RaisePropertyChanged(() => HasComment);
            RaisePropertyChanged(() => Comment);

            RefreshBeneficiary();
        }

        /// <summary>
        /// BeneficiaryList is raised here so bindings read the list again after the culture
        /// changes.
        /// </summary>
        public override void OnLanguageChange(CultureInfo culture)
        {
            base.OnLanguageChange(culture);
            RaisePropertyChanged(() => BeneficiaryList);

            RefreshDataModel();
        }

        /// <summary>
        /// Flags the editable display properties as dirty; HasComment and Comment are refreshed but
        /// not flagged.
        /// </summary>
        public override void SetDirtyRow()
        {
            RefreshDataModel();

            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => InsuranceName));
            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => InsuranceNameMustDisplayTooltip));
            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => InsuranceCardName));
            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => CardNumber));
            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => ContactInformation));
            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => Beneficiary));
            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => IsClaiming));
            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => InsurancePriority));

        }

        public bool IsRamqCard
        {
            get
            {
                return _isRamqCard;
            }
            set
            {
                _isRamqCard = value;
                RaisePropertyChanged(() => IsRamqCard);
            }
        }

        public virtual int InsurancePriority
        {
            // Reads Binding directly, so Binding must be set before the grid reads this property.
            get { return Binding.Priority; }
            set
            {
                // An unchanged priority returns before HandleDirtyFlag, so reassigning the same
                // value never dirties the row.
                if (Binding.Priority == value)
                {
                    return;
                }

                HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => InsurancePriority));
                Binding.Priority = value;
            }
        }

        public CardDataContract Card => _card;

        public string InsuranceCardName
        {
            get
            {
                if(_card == null || string.IsNullOrEmpty(_card.Name.Current))
                {
                    return string.Empty;
                }    
                return _card.Name.Current;
            }
        }

        public string InsuranceName
        {
            get
            {
                // A customised paper-claim card appends its own name, e.g. insurer "X" with card
                // "Y" gives "X (Y)", and an empty insurer name gives " (Y)".
                var name = _insurance != null && _insurance.Name != null && !string.IsNullOrEmpty(_insurance.Name.Current) ? _insurance.Name.Current : string.Empty;

                if(_card != null && _card.IsCustomizedPaperClaim)
                {
                    name = $"{name} ({_card.Name.Current})";
                }

                return name;
            }
        }
    
        public bool InsuranceNameMustDisplayTooltip => _card != null && _card.IsCustomizedPaperClaim;

        public string ContactInformation => _contactInfo;

        public string CardNumber
        {
            get
            {
                // Non-RAMQ cards get a number composed by CardNumberGenerator from the whole
                // contract, while RAMQ cards read the stored field, so the CardNumber key must be
                // present in FieldValues for RAMQ cards.
                if (!IsRamqCard)
                {
                    return CardNumberGenerator.Generate(Binding);
                }

                return Binding.FieldValues[CardFieldNameEnum.CardNumber.ToString()];

            }
        }

        private void RefreshPatientHeader()
        {
            // The header refresh is skipped while Loading is true, which SetCurrentPatientCard
            // sets while swapping Binding.
            if (PatientDetailCoverageViewModel != null && !Loading)
            {
                PatientDetailCoverageViewModel.RefreshPatientHeader();
            }
        }

        public virtual bool IsClaiming
        {
            get
            {
                // Claiming means the card's status is Active; any other status reads as not
                // claiming.
                return Binding.Status == TypeState.Active;
            }
            set
            {
                if (value == IsClaiming)
                {
                    return;
                }

                HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => IsClaiming));
                // The status is written before Beneficiary is set below, so when the Beneficiary
                // setter sets IsClaiming to true on a RAMQ card, it finds the value unchanged and
                // returns without recursing.
                Binding.Status = value ? TypeState.Active : TypeState.Inactive;

                if(Card != null && Card.Beneficiaries != null )
                {
                    // Turning claiming on for a RAMQ, SAAQ or CNESST card that lists beneficiaries
                    // forces the beneficiary to Insured; turning it off leaves the beneficiary
                    // unchanged.
                    if((value) && (IsRamqCard || Card.UniqueId == ConstantUniqueIds.SaaqInsuranceCard || Card.UniqueId == ConstantUniqueIds.CnesstInsuranceCard))
                    {
                        Beneficiary = Infrastructure.DataContract.Enum.Beneficiary.Insured;
                    }
                }
                
                RaisePropertyChanged(() => IsClaiming);
                RefreshPatientHeader();
            }
        }

        public ObservableConcurrentCollection<Beneficiary?> BeneficiaryList
        {
            get
            {
                // Each read builds a new collection, so bindings see updated contents only after a
                // change notification for BeneficiaryList.
                if (Card == null || Card.Beneficiaries == null)
                {
                    return new ObservableConcurrentCollection<Beneficiary?>();
                }

                // Sorts the card's beneficiaries by their position in
                // OrderedBeneficiary.OrderedList, so the dropdown follows that fixed order rather
                // than the card's order.
                return new ObservableConcurrentCollection<Beneficiary?>(Card.Beneficiaries.Select(i => (Beneficiary?)i.Beneficiary).OrderBy(m => m == null ? 0 : OrderedBeneficiary.OrderedList.IndexOf(m.Value)));
            }
        }

        public virtual Beneficiary? Beneficiary
        {
            get
            {
                return _beneficiary;
            }
            set
            {
                // Null and unchanged values are ignored, but the change notification is still
                // raised so a control that tried to clear the selection reads the stored value
                // back.
                if (value != null && value != _beneficiary)
                {
                    HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => Beneficiary));
                    _beneficiary = value;
                    var beneficiary = (Beneficiary)value;
                    Binding.Beneficiary = beneficiary;

                    if (IsRamqCard)
                    {
                        // On a RAMQ card, any beneficiary whose numeric value is not zero turns
                        // claiming on, and value zero turns it off.
                        IsClaiming = (int)Binding.Beneficiary != 0;
                    }
                }
                RaisePropertyChanged(() => Beneficiary);
            }
        }

        /// <summary>
        /// Saves only Beneficiary, ExpirationDate and FieldValues; priority and status are not part
        /// of the snapshot, and Binding.FieldValues must not be null here.
        /// </summary>
        public void BeginEdit()
        {
            _backup.Beneficiary = Binding.Beneficiary;
            _backup.ExpirationDate = Binding.ExpirationDate;

            if (_backup.FieldValues != null)
            {
                _backup.FieldValues.Clear();
            }
            else if (_backup.FieldValues == null)
            {
                _backup.FieldValues = new Dictionary<string, string>();
            }
            // Values are copied into the snapshot's own dictionary, so later edits to Binding's
            // dictionary do not change the snapshot.
            foreach (var mainKey in Binding.FieldValues.Keys)
            {
                _backup.FieldValues[mainKey] = Binding.FieldValues[mainKey];
            }
        }

        /// <summary>
        /// Restores the BeginEdit snapshot into Binding, replacing the contents of
        /// Binding.FieldValues instead of sharing the snapshot's dictionary; no change
        /// notifications are raised here.
        /// </summary>
        public void Rollback()
        {
            Binding.Beneficiary = _backup.Beneficiary;
            Binding.ExpirationDate = _backup.ExpirationDate;
            // FieldValues is restored only when the snapshot holds a dictionary, so a Rollback
            // without an earlier BeginEdit resets the other two fields alone.
            if (_backup.FieldValues != null)
            {
                if (Binding.FieldValues != null)
                {
                    Binding.FieldValues.Clear();
                }
                else if (Binding.FieldValues == null)
                {
                    Binding.FieldValues = new Dictionary<string, string>();
                }
                foreach (var mainKey in _backup.FieldValues.Keys)
                {
                    Binding.FieldValues[mainKey] = _backup.FieldValues[mainKey];
                }
            }
        }

        /// <summary>
        /// Writes the field directly because the Beneficiary setter ignores null; raising once with
        /// null and once with the card's value makes bindings read two different values in a row.
        /// </summary>
        private void RefreshBeneficiary()
        {
            _beneficiary = null;
            RaisePropertyChanged(() => Beneficiary);
            _beneficiary = Binding.Beneficiary;
            RaisePropertyChanged(() => Beneficiary);
        }

        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            // Every navigation request matches this item.
            return true;
        }

        public void SetCoverageGridItemPriority(int insurancePriority)
        {
            InsurancePriority = insurancePriority;
        }

        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            // Navigating to this row is not supported; it is loaded through SetCurrentPatientCard
            // or SetCurrentModel instead.
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }

        /// <summary>
        /// Dirty flags are cleared before Binding is replaced, and Loading stays true during the
        /// swap, which also stops RefreshPatientHeader from reaching the parent.
        /// </summary>
        public void SetCurrentPatientCard(PatientCardDataContract patientCardDataContract)
        {
            Active = false;
            Loading = true;
            ClearDirtyFlags();
            Binding = patientCardDataContract;
            Active = true;
            Loading = false;
        }

        public override void AssignDataContext(ref PatientCardDataContract dataContract)
        {
            // Hands the caller the row's current contract through the ref parameter instead of
            // copying into it.
            dataContract = Binding;
        }

        public override void SetCurrentModel(PatientCardDataContract model)
        {
            SetCurrentPatientCard(model);
        }
        #endregion

        #region Ramq_Cumulative_Contribution

        public bool IsRamqCumulativeContributionToolTipLoading
        {
            get { return _isRamqCumulativeContributionToolTipLoading; }
            // Also raises IsNoRamqCumulativeContributionVisible because that value depends on this
            // flag.
            set
            {
                _isRamqCumulativeContributionToolTipLoading = value;
                RaisePropertyChanged(() => IsRamqCumulativeContributionToolTipLoading);
                RaisePropertyChanged(() => IsNoRamqCumulativeContributionVisible);
            }
        }

        public bool IsNoRamqCumulativeContributionVisible
        {
            get
            {
                // Shows the empty-result message only after loading ends with no results, e.g. a
                // callback with a null or empty list leaves ClaimResults empty, so this becomes
                // true once the loading flag is cleared.
                return !IsRamqCumulativeContributionToolTipLoading && !ClaimResults.Any();
            }
        }

        public DelegateCommand DisplayRamqCumulativeContributionCommand { get; }

        /// <summary>
        /// Clears previous results and shows the loading state before the controller call, so stale
        /// data is not shown while the request runs.
        /// </summary>
        private void DisplayRamqCumulativeContributionCommandExecute()
        {
            ClaimResults.Clear();
            IsRamqCumulativeContributionToolTipLoading = true;
            PatientController.GetRamqCumulativeContribution(Binding.UniqueId, GetRamqCumulativeContributionCallback);
        }

        /// <summary>
        /// The whole list returned by the controller is wrapped in a single
        /// ClaimResultItemViewModel, so ClaimResults holds at most one entry per request; the
        /// loading flag is cleared whether or not results arrived.
        /// </summary>
        private void GetRamqCumulativeContributionCallback(List<PrescriptionServiceClaimResultDataContract> claimResults)
        {
            if (claimResults != null && claimResults.Any())
            {
                ClaimResults.Add(new ClaimResultItemViewModel(claimResults));
                RaisePropertyChanged(() => ClaimResults);
            }

            IsRamqCumulativeContributionToolTipLoading = false;
        }

        public Helpers.ObservableConcurrentCollection<ClaimResultItemViewModel> ClaimResults { get; }
        #endregion

        #endregion
    }
}
