/*
 * Drives a popup that lists custom paper claim cards and lets the user edit, create, copy, delete
 * or save one. Each time the shell shows this popup, the form resets and the controller reloads
 * the list through a callback. Choosing a card clones it into Binding, and every card property
 * below reads and writes that clone. Edits reach HandleDirtyFlag, which switches into editing mode
 * and so re-evaluates the command predicates. The pricing policy sub-view model supplies the price
 * code and part of the save validation. Save, a completed delete and Cancel all close the popup by
 * publishing a hide event.
 */
using System;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Pharmacy.Presentation.Helpers;
using Infrastructure.DataContract.Enum;
using Pharmacy.Presentation.Container;
using Unity;
using Infrastructure.WPF;
using Infrastructure.Common.Enums;
using Infrastructure.Workflow.Client.Enum;
using Pharmacy.Presentation.Module.Patient.Controllers.Interfaces;
using Pharmacy.Presentation.Container.Event;
using Pharmacy.Presentation.ViewModelService;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.Module.Patient.Interface;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    public class PaperClaimCardTemplateManagerViewModel : ContainerViewModel<CardDataContract>, IPaperClaimCardTemplateManagerViewModel
    {
        #region Private Member Variable(s)

        /// <summary>
        /// Wraps the injected factory so the controller is only resolved on first use through
        /// PaperClaimCardController.
        /// </summary>
        private readonly Lazy<IPaperClaimCardController> _paperClaimCardController;
        /// <summary>
        /// Created lazily by the view model factory; its events are attached the first time
        /// PatientPricingPolicy is read.
        /// </summary>
        private readonly Lazy<IPatientPricingPolicyViewModel> _patientPricingPolicy;
        
        protected IPaperClaimCardController PaperClaimCardController
        {
            get { return _paperClaimCardController.Value; }
        }

        public IPatientPricingPolicyViewModel PatientPricingPolicy
        {
            get
            {
                // Handlers are attached only while the Lazy is still uncreated, so they are
                // subscribed once. Reading _patientPricingPolicy.Value anywhere else first would
                // create the instance without these subscriptions.
                if (!_patientPricingPolicy.IsValueCreated)
                {
                    _patientPricingPolicy.Value.PriceCodeChangedEvent += OnPriceCodeChangedEvent;
                    _patientPricingPolicy.Value.PriceCodeResultChangingEvent += OnPriceCodeResultChangingEvent;
                    _patientPricingPolicy.Value.PriceCodeResultChangedEvent += OnPriceCodeResultChangedEvent;
                }

                return _patientPricingPolicy.Value;
            }
        }
        #endregion

        #region Public Constructor(s)

        /// <summary>
        /// Builds the commands with their can-execute predicates and subscribes to the shell popup
        /// event. The SetDefaultValues call at the end reads PatientPricingPolicy, which creates
        /// the pricing view model and wires its events during construction.
        /// </summary>
        public PaperClaimCardTemplateManagerViewModel(
            Func<IPaperClaimCardController> patientCarePlanNoteControllerFactory) :
            base(typeof(PaperClaimCardTemplateManagerViewModel).Name)
        {
            _paperClaimCardController = new Lazy<IPaperClaimCardController>(patientCarePlanNoteControllerFactory);
            _patientPricingPolicy = GetViewModelFactory<IPatientPricingPolicyViewModel>();
            PaperClaimCardList = new ObservableConcurrentCollection<CardDataContract>();
            CancelCommand = new DelegateCommand(ExecuteCancel);
            SavePaperClaimCardCommand = new DelegateCommand(ExecuteSavePaperClaimCard, SavePaperClaimCardCanExecute);
            AddNewPaperClaimCardCommand = new DelegateCommand(ExecuteAddNewPaperClaimCard, AddNewPaperClaimCardCanExecute);
            CopyPaperClaimCardCommand = new DelegateCommand(ExecuteCopyPaperClaimCard, CopyPaperClaimCardCanExecute);
            DeletePaperClaimCardCommand = new DelegateCommand(ExecuteDeletePaperClaimCard, DeletePaperClaimCardCanExecute);

            // Reacts only to show events for this popup type, so the hide event that Close
            // publishes does not trigger a reload.
            EventManager.Subscribe<PrismEvent.ShowShellRibbonMenuSmartPopupEvent>(e =>
            {
                if (e.Show && e.SmartPopupType == ShellRibbonMenuSmartPopupType.PaperClaimCardTemplateManager)
                {
                    SetDefaultValues();
                    LoadData();
                }
            });

            SetDefaultValues();
        }

        #endregion

        #region Overrides

        public override ViewState ViewState
        {
            get => base.ViewState;
            set
            {
                base.ViewState = value;
                // Keeps the pricing policy sub-view in the same Input/Output state as this view.
                SetViewState(PatientPricingPolicy, base.ViewState);
            }
        }

        public override bool Loading
        {
            get => base.Loading;
            set
            {
                base.Loading = value;
                // IsShowEditingPaperClaimCard depends on Loading, so bindings must be told it may
                // have changed.
                RaisePropertyChanged(() => IsShowEditingPaperClaimCard);
            }
        }

        protected override void ClearDirtyFlags()
        {
            base.ClearDirtyFlags();
            // Also resets the pricing policy's search-string dirty state, so a reset form does not
            // count as edited there.
            PatientPricingPolicy.ClearSearchStringDirtyFlag();
        }

        #endregion

        #region Public Properties

        public string ErrorMessage
        {
            get => _errorMessage;
            set
            {
                // Raises a change notification only when the value actually differs.
                if (_errorMessage == value)
                    return;

                _errorMessage = value;
                RaisePropertyChanged(() => ErrorMessage);
            }
        }
        private string _errorMessage;

        public MessageType ErrorSeverity
        {
            get => _errorSeverity;
            set
            {
                if (_errorSeverity == value)
                    return;

                _errorSeverity = value;
                RaisePropertyChanged(() => ErrorSeverity);
            }
        }
        private MessageType _errorSeverity;

        public ObservableConcurrentCollection<CardDataContract> PaperClaimCardList
        {
            get => _paperClaimCardList;
            set
            {
                _paperClaimCardList = value;
                RaisePropertyChanged(() => PaperClaimCardList);
            }
        }
        private ObservableConcurrentCollection<CardDataContract> _paperClaimCardList;
        
        public CardDataContract SelectedPaperClaimCard
        {
            get =>  _selectedPaperClaimCard;
            set
            {
                _selectedPaperClaimCard = value;
                RaisePropertyChanged(() => SelectedPaperClaimCard);

                // While loading, or when the selection is cleared, only the field is stored.
                // Otherwise the card is cloned into Binding, so edits do not touch the list item
                // until saved.
                if (!Loading && value != null)
                {
                    Binding = (CardDataContract)value.Clone();

                    // Loads the selected card's price code into the pricing policy view.
                    PatientPricingPolicy.SetPriceCodeData(Binding.PriceCode);

                    // An empty property name refreshes every binding, since all card properties
                    // read from the new Binding.
                    RaisePropertyChanged(string.Empty);

                    IsCurrentlyEditingPaperClaimCard = false;
                    // value is non-null in this branch, so this always hides the select-or-create
                    // panel and shows the editor.
                    IsShowSelectOrCreatePaperClaimCard = value == null;
                    CheckIsAllMandatoryInfoFilledOut();
                    // Clears dirty state after the values above are loaded, so the newly selected
                    // card starts out unedited.
                    ClearDirtyFlags();
                    ErrorMessage = null;
                    ViewState = ViewState.Output;
                }
            }
        }
        private CardDataContract _selectedPaperClaimCard;

        public bool IsCurrentlyEditingPaperClaimCard
        {
            get => _isCurrentlyEditingPaperClaimCard;
            set
            {
                // Each of the four command predicates reads this flag, so all of them are
                // re-queried.
                _isCurrentlyEditingPaperClaimCard = value;
                RaisePropertyChanged(() => IsCurrentlyEditingPaperClaimCard);
                AddNewPaperClaimCardCommand.RaiseCanExecuteChanged();
                DeletePaperClaimCardCommand.RaiseCanExecuteChanged();
                CopyPaperClaimCardCommand.RaiseCanExecuteChanged();
                SavePaperClaimCardCommand.RaiseCanExecuteChanged();
            }
        }
        private bool _isCurrentlyEditingPaperClaimCard;

        private void OnPriceCodeChangedEvent(object sender, EventArgs e)
        {
            // Copies the price code chosen in the pricing view into the card being edited, then
            // re-checks whether Save is allowed.
            Binding.PriceCode = PatientPricingPolicy.PriceCode;
            CheckIsAllMandatoryInfoFilledOut();
        }

        private void OnPriceCodeResultChangingEvent(object sender, EventArgs e)
        {
            CheckIsAllMandatoryInfoFilledOut();
        }

        private void OnPriceCodeResultChangedEvent(object sender, EventArgs e)
        {
            CheckIsAllMandatoryInfoFilledOut();
        }

        /// <summary>
        /// Example: after LoadData's callback, IsShowSelectOrCreate is true, so the editor stays
        /// hidden until a card is selected or a new one is added.
        /// </summary>
        public bool IsShowEditingPaperClaimCard => !IsShowSelectOrCreatePaperClaimCard && !Loading;

        public bool IsShowSelectOrCreatePaperClaimCard
        {
            get => _isShowSelectOrCreatePaperClaimCard;
            set
            {
                _isShowSelectOrCreatePaperClaimCard = value;
                RaisePropertyChanged(() => IsShowSelectOrCreatePaperClaimCard);
                RaisePropertyChanged(() => IsShowEditingPaperClaimCard);
            }
        }
        private bool _isShowSelectOrCreatePaperClaimCard;

        private void LoadData()
        {
            // Hides both panels while loading. The callback turns the select panel back on and
            // clears Loading.
            IsShowSelectOrCreatePaperClaimCard = false;
            Loading = true;
            PaperClaimCardList.Clear();
            
            PaperClaimCardController.ReadAllCustomPaperClaimCards(ReadAllCustomPaperClaimCardsCallback);
        }

        private void ReadAllCustomPaperClaimCardsCallback(CardDataContract[] cards)
        {
            // A null or empty result leaves the list empty. Otherwise cards are ordered by their
            // Name.Current value.
            if (cards != null && cards.Any())
                PaperClaimCardList.AddRange(cards.OrderBy(i => i.Name.Current));

            Loading = false;
            IsShowSelectOrCreatePaperClaimCard = true;
            ViewState = ViewState.Output;
        }

        public override void HandleDirtyFlag(string propertyName)
        {
            // Any edit clears the error message left by a failed save or delete.
            if(!string.IsNullOrEmpty(ErrorMessage))
                ErrorMessage = null;

            // On a new card, SelectedPaperClaimCard is null, so this path does not enter editing
            // mode. ExecuteAddNewPaperClaimCard sets the editing flag itself.
            if (SelectedPaperClaimCard == null)
                return;

            IsCurrentlyEditingPaperClaimCard = true;

            base.HandleDirtyFlag(propertyName);
        }

        protected override void HandleDirtyFlag(ContainerViewModelEvent.DirtyEvent obj)
        {
            base.HandleDirtyFlag(obj);
            
            // Forwards the container's dirty event to the string overload, using its Argument as
            // the property name.
            HandleDirtyFlag(obj.Argument);
        }

        private void SetDefaultValues()
        {
            // Binding must be replaced first, because the property setters below write into it.
            Binding = CardDataContractExtensions.GetCustomPaperClaimCard();

            // Assigning null only stores the field; the cloning branch in the setter is skipped.
            SelectedPaperClaimCard = null;
            IsShowSelectOrCreatePaperClaimCard = true;
            IsCurrentlyEditingPaperClaimCard = false;
            CurrentCardPlanTypeList = ViewModel.EnumViewModel<CardPlanType>.GetItems();
            // The setter returns early if the new card already has CardPlanType.None, so
            // PlanTypeValue is also cleared explicitly on the next line.
            SelectedCurrentCardPlanType = CardPlanType.None;
            PlanTypeValue = null;

            PatientPricingPolicy.SetPriceCodeData(string.Empty);

            ClearDirtyFlags();

            // Refreshes all bindings after the reset, since the card properties now read from the
            // fresh Binding.
            RaisePropertyChanged(string.Empty);
        }

        protected virtual bool IsAllMandatoryInfoFilledOut
        {
            get
            {
                // Both names must be non-blank. The plan type must be None, or its value must be
                // above zero. Only then does the pricing policy's validity decide. Example: a
                // non-None plan type with value 0 gives false; with 15, IsValid decides.
                if (!string.IsNullOrWhiteSpace(CardDefinitionFrenchName) &&
                    !string.IsNullOrWhiteSpace(CardDefinitionEnglishName))
                {
                    if (SelectedCurrentCardPlanType == CardPlanType.None
                        || (PlanTypeValue.HasValue && PlanTypeValue.Value > 0))
                    {
                        return PatientPricingPolicy.IsValid;
                    }
                }

                return false;
            }
        }

        protected void CheckIsAllMandatoryInfoFilledOut()
        {
            // Only re-queries Save's can-execute, which calls IsAllMandatoryInfoFilledOut.
            SavePaperClaimCardCommand.RaiseCanExecuteChanged();
        }

        #endregion
        
        #region AddNewPaperClaimCard Command

        /// <summary>
        /// Command to trigger add new paper claim card manager
        /// </summary>
        public DelegateCommand AddNewPaperClaimCardCommand { get; }

        /// <summary>
        /// Handles when add new paper claim card is triggered
        /// </summary>
        [ValidationErrorHandling]
        protected virtual void ExecuteAddNewPaperClaimCard()
        {
            ViewState = ViewState.Input;
            // SetDefaultValues turns the select panel on and editing off, so both are overridden
            // afterwards. This shows the editor and enables Save while disabling Add, Copy and
            // Delete.
            SetDefaultValues();
            IsShowSelectOrCreatePaperClaimCard = false;
            IsCurrentlyEditingPaperClaimCard = true;
        }

        private bool AddNewPaperClaimCardCanExecute()
        {
            // Add is only available while no edit is in progress.
            return !IsCurrentlyEditingPaperClaimCard;
        }

        #endregion AddNewPaperClaimCard Command

        #region CopyPaperClaimCard Command

        /// <summary>
        /// Command to trigger copy paper claim card manager
        /// </summary>
        public DelegateCommand CopyPaperClaimCardCommand { get; }

        /// <summary>
        /// Handles when copy paper claim card is triggered
        /// </summary>
        [ValidationErrorHandling]
        protected virtual void ExecuteCopyPaperClaimCard()
        {
            ViewState = ViewState.Input;
            IsCurrentlyEditingPaperClaimCard = true;
            // Works on a clone, so the selected list item stays unchanged.
            Binding = (CardDataContract)SelectedPaperClaimCard.Clone();
            // The copy and each of its beneficiaries get Guid.Empty ids. Copy and Delete treat
            // Guid.Empty as a card that is not yet saved.
            Binding.UniqueId = Guid.Empty;

            if (Binding.Beneficiaries != null)
            {
                foreach (var i in Binding.Beneficiaries)
                {
                    i.UniqueId = Guid.Empty;
                }
            }

            // Appends the localized copy suffix through the name setters, which also re-check
            // whether Save is allowed.
            CardDefinitionFrenchName += Resources.PaperClaimCardTemplateManagerViewModel.Copy;
            CardDefinitionEnglishName += Resources.PaperClaimCardTemplateManagerViewModel.Copy;
        }

        private bool CopyPaperClaimCardCanExecute()
        {
            // A card must be selected, it must carry a non-empty id, and no edit may be in
            // progress.
            return !IsCurrentlyEditingPaperClaimCard && 
                SelectedPaperClaimCard != null && 
                SelectedPaperClaimCard.UniqueId != Guid.Empty;
        }

        #endregion CopyPaperClaimCard Command

        #region DeletePaperClaimCard Command

        /// <summary>
        /// Command to trigger delete paper claim card manager
        /// </summary>
        public DelegateCommand DeletePaperClaimCardCommand { get; }

        /// <summary>
        /// Handles when delete paper claim card is triggered
        /// </summary>
        [ValidationErrorHandling]
        protected virtual void ExecuteDeletePaperClaimCard()
        {
            // Unsaved or missing cards are ignored even if the command is invoked directly.
            if (SelectedPaperClaimCard == null || SelectedPaperClaimCard.UniqueId == Guid.Empty)
                return;

            try
            {
                Loading = true;

                // A card still in use is not deleted. A warning popup is published instead and
                // this popup stays open.
                if (PaperClaimCardController.IsCardUsed(SelectedPaperClaimCard.UniqueId))
                {
                    Loading = false;
                    PrismEvent.ShowShellRibbonMenuSmartPopupEventShowMessage e = new PrismEvent.ShowShellRibbonMenuSmartPopupEventShowMessage
                    {
                        Show = true,
                        SmartPopupType = ShellRibbonMenuSmartPopupType.ShowMessage,
                        AdditionalData = new Pharmacy.Presentation.Model.ShowMessageAdditionalData{
                            Title = Resources.PaperClaimCardTemplateManagerViewModel.Warning,
                            Content = Resources.PaperClaimCardTemplateManagerViewModel.IsCardUsedMessage,
                            OkCommandVisible = true
                        }
                    };
                    EventManager.Publish<PrismEvent.ShowShellRibbonMenuSmartPopupEvent>(e);
                    return;
                }

                // Loading is reset after the controller call and before closing the popup.
                PaperClaimCardController.DeleteCard(SelectedPaperClaimCard.UniqueId);
                Loading = false;

                Close();
            }
            catch (Exception exception)
            {
                // Failures are turned into a message and severity that the view displays. The
                // popup stays open.
                ExceptionHelper.ConvertException(exception, out string errorMessage, out MessageType errorSeverity);
                ErrorMessage = errorMessage;
                ErrorSeverity = errorSeverity;
            }
        }

        private bool DeletePaperClaimCardCanExecute()
        {
            // Same conditions as Copy: a saved card is selected and no edit is in progress.
            return !IsCurrentlyEditingPaperClaimCard && 
                SelectedPaperClaimCard != null && 
                SelectedPaperClaimCard.UniqueId != Guid.Empty;
        }

        #endregion DeletePaperClaimCard Command

        #region SavePaperClaimCard Command

        /// <summary>
        /// Command to trigger save paper claim card
        /// </summary>
        public DelegateCommand SavePaperClaimCardCommand { get; }

        /// <summary>
        /// Handles when save paper claim card is triggered
        /// </summary>
        [ValidationErrorHandling]
        protected virtual void ExecuteSavePaperClaimCard()
        {
            try
            {
                // Sends the whole edited clone to the controller. The popup closes only when the
                // call does not throw.
                PaperClaimCardController.CreateOrUpdateCompleteCard(Binding);
                Close();
            }
            catch (Exception exception)
            {
                ExceptionHelper.ConvertException(exception, out string errorMessage, out MessageType errorSeverity);
                ErrorMessage = errorMessage;
                ErrorSeverity = errorSeverity;
            }
        }

        private bool SavePaperClaimCardCanExecute()
        {
            // Needs both complete mandatory data and an edit in progress. Example: a freshly
            // selected card stays unsavable until a field changes.
            return IsAllMandatoryInfoFilledOut && IsCurrentlyEditingPaperClaimCard;
        }

        #endregion SavePaperClaimCard Command

        #region Cancel Command
        /// <summary>
        /// Command to trigger cancel card manager
        /// </summary>
        public DelegateCommand CancelCommand { get; }

        /// <summary>
        /// Handles when cancel card manager is triggered
        /// </summary>
        protected void ExecuteCancel()
        {
            Close();
        }

        private void Close()
        {
            // Publishes the hide event for this popup type. The constructor's subscription ignores
            // it because Show is false.
            EventManager.Publish(new PrismEvent.ShowShellRibbonMenuSmartPopupEvent()
            {
                Show = false,
                SmartPopupType = ShellRibbonMenuSmartPopupType.PaperClaimCardTemplateManager,
            });
        }
        #endregion

        #region Public Properties

        public virtual string CardDefinitionFrenchName
        {
            // Reads and writes Binding.Name directly, so these names always reflect the current
            // clone or new card.
            get => Binding.Name.French;
            [NotifyWhenDirty]
            set
            {
                Binding.Name.French = value;
                RaisePropertyChanged(() => CardDefinitionFrenchName);
                CheckIsAllMandatoryInfoFilledOut();
            }
        }

        public virtual string CardDefinitionEnglishName
        {
            get => Binding.Name.English;
            [NotifyWhenDirty]
            set
            {
                Binding.Name.English = value;
                RaisePropertyChanged(() => CardDefinitionEnglishName);
                CheckIsAllMandatoryInfoFilledOut();
            }
        }

        /// <summary>
        /// Not part of the mandatory check, but it still re-queries Save.
        /// </summary>
        public virtual bool ClaimNextInsurer
        {
            get => Binding.ClaimNextInsurer;
            [NotifyWhenDirty]
            set
            {
                Binding.ClaimNextInsurer = value;
                RaisePropertyChanged(() => ClaimNextInsurer);
                CheckIsAllMandatoryInfoFilledOut();
            }
        }

        /// <summary>
        /// Filled from the CardPlanType enum items in SetDefaultValues.
        /// </summary>
        public virtual ObservableConcurrentCollection<ViewModel.EnumViewModel<CardPlanType>> CurrentCardPlanTypeList
        {
            get => _currentCardPlanTypeList;
            [NotifyWhenDirty]
            set
            {
                _currentCardPlanTypeList = value;
                RaisePropertyChanged(() => CurrentCardPlanTypeList);
                CheckIsAllMandatoryInfoFilledOut();
            }
        }
        private ObservableConcurrentCollection<ViewModel.EnumViewModel<CardPlanType>> _currentCardPlanTypeList;

        public virtual CardPlanType SelectedCurrentCardPlanType
        {
            get => Binding.PlanType;
            [NotifyWhenDirty]
            set
            {
                // Re-selecting the same type returns early, so the entered value is not wiped.
                if(value == Binding.PlanType)
                    return;

                Binding.PlanType = value;
                // Changing the plan type clears its value. The sign and the cash/percent
                // visibility are re-raised because they derive from the type.
                PlanTypeValue = null;
                RaisePropertyChanged(() => SelectedCurrentCardPlanType);
                RaisePropertyChanged(() => PlanTypeValueSign);
                RaisePropertyChanged(() => IsPlanTypeValueCashVisible);
                RaisePropertyChanged(() => IsPlanTypeValuePercentVisible);
                CheckIsAllMandatoryInfoFilledOut();
            }
        }

        public virtual decimal? PlanTypeValue
        {
            get => Binding.PlanTypeValue;
            [NotifyWhenDirty]
            set
            {
                // The save rule needs a value above zero whenever the plan type is not None.
                Binding.PlanTypeValue = value;
                RaisePropertyChanged(() => PlanTypeValue);
                CheckIsAllMandatoryInfoFilledOut();
            }
        }

        /// <summary>
        /// Computed from the current plan type. The SelectedCurrentCardPlanType setter raises
        /// change notifications for these three.
        /// </summary>
        public string PlanTypeValueSign => SelectedCurrentCardPlanType.GetValueSign();
        public bool IsPlanTypeValueCashVisible => SelectedCurrentCardPlanType.IsPaperClaimCashType();
        public bool IsPlanTypeValuePercentVisible => SelectedCurrentCardPlanType.IsPaperClaimPercentType();

        #endregion
    }
}
