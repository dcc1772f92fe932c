/*
 * Presents a prescription service's adjudicator special-consideration codes as a grouped, editable
 * grid, along with the NMS transmission checkbox and the send/resend commands.
 * RefreshNmsExternalModule drives loading. PrescriptionServiceSelection clones the selected
 * service, filters its special considerations down to adjudicator entries, loads them into the
 * grid and builds a one-group collection view. A product id starts an asynchronous NMS check
 * through the controller, and its callback recomputes the transmission state. Editor saves and
 * deletes push the current contracts to DataModelItemsUpdatedFunc, and AssignDataContext writes
 * the flag and items back into a caller's contract; both need a service to have been selected
 * first.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using System.Windows.Input;
using Infrastructure.Common.Exception;
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Workflow;
using Infrastructure.WPF.ViewModelService.DirtyFlag;
using Infrastructure.WPF.ViewModelService.Event;
using Infrastructure.WPF.ViewModelService.Validation;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using Unity;
using Pharmacy.Presentation.Container.Event;
using Pharmacy.Presentation.Container.Event.Prescription;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Container.Interface.Prescription;
using Pharmacy.Presentation.Converter;
using Pharmacy.Presentation.Module.Prescription.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Prescription.Interface;
using Pharmacy.Presentation.Module.Prescription.Resources;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModelService.Converter;
using Pharmacy.Presentation.ViewModelService.Navigation;
using NavigationResult = Pharmacy.Presentation.ViewModelService.Navigation.NavigationResult;
using Pharmacy.Presentation.ViewModelService.Persistence;
using Pharmacy.Presentation.Workflow;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    /// <summary>
    /// Registers ViewModelConverter for this class and its interface, so TypeDescriptor converter
    /// lookups on this type resolve through it.
    /// </summary>
    [TypeConverter(typeof(ViewModelConverter<NmsExternalModuleViewModel, INmsExternalModuleViewModel>))]
    public class NmsExternalModuleViewModel : GridViewModel<INmsExternalModuleGridViewItemModel, INmsExternalModuleEditorViewModel, ThirdPartySpecialConsiderationDataContract>, INmsExternalModuleViewModel
    {
        /// <summary>
        /// Each factory runs only on the first read of its wrapping property; later reads reuse the
        /// same instance, so constructing the view model creates no controller or proxy.
        /// </summary>
        private readonly Lazy<INmsExternalModuleController> _controller;
        private readonly Lazy<IResendPrescriptionWorkflowProxy> _resendPrescriptionProxy;
        private readonly Lazy<IWorkflowClientController> _workflowClientControllerFactory;
        /// <summary>
        /// Starts true, so the checkbox is enabled until SetIsNmsTransmitted first recomputes it.
        /// </summary>
        private bool _isNmsTransmittedEnable = true;
        /// <summary>
        /// Product id from the last RefreshNmsExternalModule call that supplied one; it is only
        /// used to start the NMS check.
        /// </summary>
        private Guid? _productUniqueId;
        /// <summary>
        /// Written directly by the asynchronous NMS check callback and reset to false on product
        /// reload, bypassing the IsProductNms setter, so notifications and SendWithDuCommand
        /// refreshes are raised by hand where it changes.
        /// </summary>
        private bool _isProductNms;
        private bool _isNmsTransmitted;
        /// <summary>
        /// Plain label text, or the label followed by the adjudication date once the service has
        /// been transmitted.
        /// </summary>
        private string _nmsTransmittedText;
        /// <summary>
        /// Grouped view over Binding; MakeCodeCollection replaces it with a new instance each time
        /// it runs.
        /// </summary>
        private ICollectionView _codeCollection;
        private bool _isShowEditor;

        private readonly ICommand _showThirdPartyCommand;
        private readonly ICommand _createItemCommand;
        private readonly ICommand _deleteCommand;

        /// <summary>
        /// The base class receives the class name; the three factories are only wrapped here and
        /// invoked later on demand.
        /// </summary>
        public NmsExternalModuleViewModel(Func<INmsExternalModuleController> controller, Func<IResendPrescriptionWorkflowProxy> resendPrescriptionProxy, Func<IWorkflowClientController> workflowClientControllerFactory) : base(typeof(NmsExternalModuleViewModel).Name)
        {
            _controller = new Lazy<INmsExternalModuleController>(controller);

            // Send With DU Command pour les médicaments NMS dans l'onglet ordonnance
            SendWithDuCommand = new DelegateCommand(SendWithDuCommandExecute, SendWithDuCommandCanExecute);

            // Resend with DU pour les ordonnances en transmission NMS
            ResendToNmsCommand = new DelegateCommand(ResendToNmsCommandExecute, ResendToNmsCommandCanExecute);

            // Tracks the selected prescription service; ActivePrescriptionService and the filtered
            // grid load read from this handler, not from the cloned
            // PrescriptionServiceDataContract.
            ThirdPartySettingHandler = new PrescriptionThirdPartySettingsHandlerViewModel();
            _showThirdPartyCommand = new DelegateCommand<INmsExternalModuleGridViewItemModel>(DoShowThirdPartyCommand);
            _createItemCommand = new DelegateCommand<INmsExternalModuleGroupViewModel>(DoCreateDataContractCommand);
            _deleteCommand = new DelegateCommand<INmsExternalModuleGridViewItemModel>(DoDelete);
            _resendPrescriptionProxy = new Lazy<IResendPrescriptionWorkflowProxy>(resendPrescriptionProxy);
            _workflowClientControllerFactory = new Lazy<IWorkflowClientController>(workflowClientControllerFactory);
        }

        /// <summary>
        /// Invoked with the full array of current grid contracts after a save or delete; its bool
        /// return value is not used.
        /// </summary>
        public event Func<ThirdPartySpecialConsiderationDataContract[], bool> DataModelItemsUpdatedFunc;

        private INmsExternalModuleController Controller
        {
            get
            {
                return _controller.Value;
            }
        }

        private IResendPrescriptionWorkflowProxy ResendPrescriptionProxy
        {
            get
            {
                return _resendPrescriptionProxy.Value;
            }
        }

        internal IWorkflowClientController WorkflowClientController
        {
            get
            {
                return _workflowClientControllerFactory.Value;
            }
        }

        #region DM

        /// <summary>
        /// Clone of the selected service, null until PrescriptionServiceSelection receives one; the
        /// IsNmsTransmitted setter and AssignDataContext dereference it without a null check, so a
        /// service must be selected before either is used.
        /// </summary>
        protected PrescriptionServiceDataContract PrescriptionServiceDataContract { get; set; }

        public DelegateCommand SendWithDuCommand { get; private set; }

        #region IsProductNms

        public bool IsProductNms
        {
            get
            {
                return _isProductNms;
            }
            set
            {
                // The equality guard suppresses redundant change notifications when bindings write
                // back the same value.
                if (_isProductNms == value)
                {
                    return;
                }
                _isProductNms = value;
                RaisePropertyChanged(() => IsProductNms);
            }
        }

        /// <summary>
        /// Depends only on the backing field, which is often written directly, so callers must call
        /// RaiseCanExecuteChanged after changing it.
        /// </summary>
        private bool SendWithDuCommandCanExecute()
        {
            return _isProductNms;
        }

        private void SendWithDuCommandExecute()
        {
            // The command only raises an event carrying this view model; whoever listens performs
            // the DU alert work.
            Raise(new NmsExternalModuleViewModelEvent.GetNmsDuAlertsEvent(this));
        }
        #endregion

        #region IsNmsTransmitted Property

        public bool IsNmsTransmittedEnable
        {
            get
            {
                return _isNmsTransmittedEnable;
            }
            set
            {
                if (_isNmsTransmittedEnable == value)
                {
                    return;
                }
                _isNmsTransmittedEnable = value;

                RaisePropertyChanged(() => IsNmsTransmittedEnable);
                // IsResendToNmsEnabled is derived from this flag, so its binding is notified as
                // well.
                RaisePropertyChanged(() => IsResendToNmsEnabled);
            }
        }

        /// <summary>
        /// The setter writes the value through to the cloned service's IsRequestNmsTransmission,
        /// which is what AssignDataContext later copies back to the caller.
        /// </summary>
        public virtual bool IsNmsTransmitted
        {
            get
            {
                return _isNmsTransmitted;
            }
            set
            {
                if (_isNmsTransmitted == value)
                {
                    return;
                }
                _isNmsTransmitted = value;
                PrescriptionServiceDataContract.PrescriptionServiceSpecific.IsRequestNmsTransmission = value;

                RaisePropertyChanged(() => IsNmsTransmitted);
                RaisePropertyChanged(() => IsResendToNmsEnabled);
                // Resend availability depends on this flag, so the command's CanExecute is
                // re-queried along with the property notifications.
                ResendToNmsCommand.RaiseCanExecuteChanged();
                // Listeners receive the new value together with this view model.
                Raise(new NmsExternalModuleViewModelEvent.IsNmsTransmittedChangedEvent(this, value));
            }
        }

        /// <summary>
        /// Read-only; only SetIsNmsTransmitted changes the text.
        /// </summary>
        public string NmsTransmittedText
        {
            get
            {
                return _nmsTransmittedText;
            }
        }

        /// <summary>
        /// Recomputes the backing fields directly, so the setter's write-through and
        /// IsNmsTransmittedChangedEvent are not triggered. There are three outcomes: with no
        /// service or in the create-prescription workflow the box is unchecked and disabled; an
        /// already transmitted service is checked and disabled; otherwise the box is enabled only
        /// for an NMS product.
        /// </summary>
        private void SetIsNmsTransmitted()
        {

            if (PrescriptionServiceDataContract == null || IsCreation)
            {
                _isNmsTransmittedEnable = false;
                _isNmsTransmitted = false;
                _nmsTransmittedText = Global.NmsTransmittedText;
            }
            else
            {
                // A service counts as transmitted only when it has both a non-empty TxDisNumber
                // and an AdjudicationDate; either one alone falls through to the editable case.
                if (!string.IsNullOrEmpty(PrescriptionServiceDataContract.PrescriptionServiceSpecific.TxDisNumber)
                    && PrescriptionServiceDataContract.PrescriptionServiceSpecific.AdjudicationDate.HasValue)

                {
                    _isNmsTransmittedEnable = false;
                    _isNmsTransmitted = true;
                    // The date is converted to local time before DateConverter formats it,
                    // producing the label, a space, the "on" text, another space and the formatted
                    // date.
                    DateTime dateTime = PrescriptionServiceDataContract.PrescriptionServiceSpecific.AdjudicationDate.Value.ToLocalTime();
                    var newText = new DateConverter().Convert(dateTime, typeof(string), null, null);
                    _nmsTransmittedText = Global.NmsTransmittedText + " " + Global.OnText + " " + newText;
                }
                else
                {
                    // Example: a service that requested transmission but has a non-NMS product
                    // ends up unchecked and disabled, so the stored request is not shown.
                    _isNmsTransmitted = PrescriptionServiceDataContract.PrescriptionServiceSpecific.IsRequestNmsTransmission && _isProductNms;
                    _isNmsTransmittedEnable = _isProductNms;
                    _nmsTransmittedText = Global.NmsTransmittedText;
                }
            }

            // Because the fields were written directly, every dependent binding and the resend
            // command are notified explicitly here.
            RaisePropertyChanged(() => IsNmsTransmittedEnable);
            RaisePropertyChanged(() => IsNmsTransmitted);
            RaisePropertyChanged(() => NmsTransmittedText);
            RaisePropertyChanged(() => IsProductNms);
            RaisePropertyChanged(() => IsResendToNmsEnabled);
            ResendToNmsCommand.RaiseCanExecuteChanged();
        }

        #endregion

        #region ResendToNmsCommand
        public DelegateCommand ResendToNmsCommand
        {
            get;
            private set;
        }

        /// <summary>
        /// Does nothing when no service is selected; otherwise it passes the active master workflow
        /// identifier, the prescription identifier and the service's unique id to the proxy.
        /// </summary>
        private void ResendToNmsCommandExecute()
        {
            if (PrescriptionServiceDataContract != null)
            {
                ResendPrescriptionProxy.ResendPrescriptionToDis(WorkflowClientController.CurrentMasterWorkflowDataContext.MasterIdentifier,
                    PrescriptionServiceDataContract.PrescriptionSpecific.PrescriptionIdentifier, PrescriptionServiceDataContract.PrescriptionServiceSpecific.UniqueId);
            }
        }

        /// <summary>
        /// True only when the service is not marked transmitted but the box is editable.
        /// Adjudicated services therefore never qualify, because their box is disabled.
        /// </summary>
        public virtual bool IsResendToNmsEnabled
        {
            get
            {
                return !_isNmsTransmitted && _isNmsTransmittedEnable;
            }
        }

        private bool ResendToNmsCommandCanExecute()
        {
            return IsResendToNmsEnabled;
        }
        #endregion

        #region Connect the Language change of the main module

        /// <summary>
        /// Rebuilds the group header from Insurance and recomputes the transmission text for the
        /// new culture. It returns early before the first MakeCodeCollection, so no transmission
        /// recomputation happens before a service has been loaded.
        /// </summary>
        public override void OnLanguageChange(CultureInfo culture)
        {
            base.OnLanguageChange(culture);

            if (CodeGroupCollection == null)
            {
                return;
            }

            var codeGroup = CodeGroupCollection.FirstOrDefault();
            if (codeGroup != null)
            {
                codeGroup.SetNmsExternalModuleGroupData(Insurance);
            }

            SetIsNmsTransmitted();

            RaisePropertyChanged(() => CodeCollection);
        }

        #endregion

        /// <summary>
        /// Loading runs with Active off and Loading on, and dirty flags are cleared first, so
        /// filling the grid is not recorded as a user edit.
        /// </summary>
        public void SetNmsExternalModuleData(ThirdPartySpecialConsiderationDataContract[] thirdPartySpecialConsideration)
        {
            Active = false;
            Loading = true;
            ClearDirtyFlags();
            AssignCollection(thirdPartySpecialConsideration, false);
            Active = true;
            Loading = false;
        }

        /// <summary>
        ///   Refresh Only the ThridParty Tab content in respect of the 3 contexts
        /// </summary>
        /// <param name="prescriptionservice">The presscription service related to the medication found in the general tab</param>
        /// <param name="productReloaded">The medication that has been loaded from the palettes </param>
        /// <param name="dirtyFlags">The 3 contexts: Dirty flags of the prescription general tabs</param>
        public void RefreshNmsExternalModule(PrescriptionServiceDataContract prescriptionservice, Guid? productReloaded, DirtyFlagsDataContract dirtyFlags)
        {
            // Each argument is handled independently and skipped when null. The service is applied
            // first so that the product branch's SetIsNmsTransmitted sees the new service.
            if (prescriptionservice != null)
            {
                PrescriptionServiceSelection(prescriptionservice);
            }

            if (productReloaded != null)
            {
                // Reset before the asynchronous check so that SendWithDu stays disabled while the
                // result is pending.
                _isProductNms = false;
                SendWithDuCommand.RaiseCanExecuteChanged();
                _productUniqueId = productReloaded;
                IsProductDispensedNms(_productUniqueId);
            }

            // Restored last because PrescriptionServiceSelection clears the dirty flags.
            if (dirtyFlags != null)
            {
                RestoreDirtyFlags(dirtyFlags);
            }
        }

        /// <summary>
        /// Used only to decide whether the asynchronous NMS result should refresh
        /// SendWithDuCommand.
        /// </summary>
        private bool IsPrescriptionWorkflowActive()
        {
            return ViewModelFactory.ApplicationContext.ActiveWorkflow != null
            && ViewModelFactory.ApplicationContext.ActiveWorkflow.WorkflowType.IsPrescriptionWorkflow();
        }

        /// <summary>
        /// The create-prescription workflow forces the transmission checkbox off and disabled in
        /// SetIsNmsTransmitted.
        /// </summary>
        private bool IsCreation
        {
            get
            {
                return ViewModelFactory.ApplicationContext.ActiveWorkflow != null
                    && ViewModelFactory.ApplicationContext.ActiveWorkflow.WorkflowType == WorkflowType.CreatePrescription;
            }
        }

        /// <summary>
        /// The handler receives the original service while this view model keeps a clone, so
        /// checkbox edits change the caller's object only through AssignDataContext. The grid is
        /// loaded from the handler's service, then the grouped view is rebuilt over the new items.
        /// </summary>
        protected void PrescriptionServiceSelection(PrescriptionServiceDataContract prescriptionServiceSelected)
        {
            ClearDirtyFlags();

            ThirdPartySettingHandler.PrescriptionServiceSelection(prescriptionServiceSelected);

            PrescriptionServiceDataContract = prescriptionServiceSelected != null ? prescriptionServiceSelected.Clone() as PrescriptionServiceDataContract : null;

            SetNmsExternalModuleData(FilteredSpecialConsiderations(ActivePrescriptionService));

            MakeCodeCollection();

            // Raise on all for simple binding
            RaisePropertyChanged(string.Empty);
        }

        /// <summary>
        /// Keeps only entries whose third party is Adjudicator, and returns null rather than an
        /// empty array when the source is missing or nothing matches.
        /// </summary>
        private ThirdPartySpecialConsiderationDataContract[] FilteredSpecialConsiderations(PrescriptionServiceSpecificDataContract serviceSpecific)
        {
            if (serviceSpecific == null || serviceSpecific.SpecialConsiderations == null)
            {
                return null;
            }
            var retValue = serviceSpecific.SpecialConsiderations.Where(sc => sc.SpecialConsiderationThirdParty == SpecialConsiderationThirdParty.Adjudicator).ToArray();
            return retValue.Any() ? retValue : null;
        }

        /// <summary>
        /// With an id, the controller answers asynchronously and the callback stores the result and
        /// then recomputes state; without one, state is recomputed at once using the current
        /// _isProductNms.
        /// </summary>
        private void IsProductDispensedNms(Guid? productUniqueId)
        {
            if (productUniqueId != null)
            {
                Controller.IsProductDispensedNms((Guid)productUniqueId, isNms =>
                {
                    _isProductNms = isNms;
                    if (IsPrescriptionWorkflowActive())
                    {
                        SendWithDuCommand.RaiseCanExecuteChanged();
                    }

                    SetIsNmsTransmitted();
                });
            }
            else
            {
                SetIsNmsTransmitted();
            }
        }

        /// <summary>
        /// Overwrites the caller's flag with the clone's value and replaces its
        /// SpecialConsiderations entirely with contracts built from the current grid items; the ref
        /// parameter itself is never reassigned.
        /// </summary>
        public void AssignDataContext(ref PrescriptionServiceDataContract prescriptionServiceDataContract)
        {
            prescriptionServiceDataContract.PrescriptionServiceSpecific.IsRequestNmsTransmission = PrescriptionServiceDataContract.PrescriptionServiceSpecific.IsRequestNmsTransmission;

            prescriptionServiceDataContract.PrescriptionServiceSpecific.SpecialConsiderations =
                    Binding.Select(GetDataContract).ToArray();
        }
        #endregion

        #region CVM

        /// <summary>
        /// Holds the single group view model created by MakeCodeCollection; it is null before the
        /// first call, which GetGroupViewModel and OnLanguageChange check for.
        /// </summary>
        protected INmsExternalModuleGroupViewModel[] CodeGroupCollection { get; set; }

        /// <summary>
        /// Builds a new instance on every read, with both English and French names taken from
        /// resources regardless of the current UI culture.
        /// </summary>
        private InsuranceDataContract Insurance
        {
            get
            {
                return new InsuranceDataContract
                {
                    UniqueId = ConstantUniqueIds.OdbThirdPartyUniqueId,
                    Name = new StringDataContract(Module.Prescription.ViewModels.Resources.NmsExternalModuleViewModel.ResourceManager.GetString("NmsInterventionAndAuthorizationCodes", LanguageHelper.CultureConstant.CiEn),
                        Module.Prescription.ViewModels.Resources.NmsExternalModuleViewModel.ResourceManager.GetString("NmsInterventionAndAuthorizationCodes", LanguageHelper.CultureConstant.CiFr)),
                    ThirdPartyUniqueId = ConstantUniqueIds.OdbThirdPartyUniqueId
                };
            }
        }

        /// <summary>
        /// Creates one group view model per Insurance entry (currently one) through the view model
        /// factory, then wraps Binding in a new grouped view.
        /// </summary>
        public void MakeCodeCollection()
        {
            var groupList = new[] { Insurance };

            CodeGroupCollection = groupList.Select(group =>
            {
                var viewModel = GetViewModelFactory<INmsExternalModuleGroupViewModel>(true, null);
                viewModel.Value.SetNmsExternalModuleGroupData(group);
                return viewModel.Value;
            }).ToArray();

            var view = new ListCollectionView(Binding);

            // the grouping
            var groupDescription = new PropertyGroupDescription("CurrentGroup");
            // Group names added up front make the group header appear even while the grid has no
            // items, so the create command stays reachable.
            foreach (var node in CodeGroupCollection)
            {
                groupDescription.GroupNames.Add(node);
            }

            // GroupDescriptions is checked for null before use.
            if (view.GroupDescriptions != null)
            {
                view.GroupDescriptions.Add(groupDescription);
            }

            // Assigning through the private setter raises the change notification for the new
            // view.
            CodeCollection = view;
        }

        public ICollectionView CodeCollection
        {
            get
            {
                return _codeCollection;
            }
            private set
            {
                _codeCollection = value;
                RaisePropertyChanged(() => CodeCollection);
            }
        }

        /// <summary>
        /// There is no equality guard, so every assignment notifies, even when the value is
        /// unchanged.
        /// </summary>
        public bool IsShowEditor
        {
            get
            {
                return _isShowEditor;
            }
            set
            {
                _isShowEditor = value;
                RaisePropertyChanged(() => IsShowEditor);
            }
        }

        public INmsExternalModuleEditorViewModel NmsExternalModuleEditorViewModel
        {
            get
            {
                return EditorViewModel;
            }
        }

        /// <summary>
        ///   Creates a new grid item
        /// </summary>
        /// <param name="dataContract">DataContract to create an item for</param>
        /// <returns>Created grid item</returns>
        /// <remarks>
        ///   Adds events <see cref="NmsExternalModuleGridViewItemModelEvent.ThirdPartyGroupIdentifierEvent" /> and <see cref="NmsExternalModuleGridViewItemModelEvent.GetInsuranceEvent" /> in order to maintain the
        ///   active group information
        /// </remarks>
        protected override INmsExternalModuleGridViewItemModel CreateDataModel(ThirdPartySpecialConsiderationDataContract dataContract)
        {
            var viewModel = base.CreateDataModel(dataContract);
            if (viewModel != null)
            {
                // Items resolve their group and insurance by raising events that this view model
                // answers. The subscriptions are made before LoadNmsExternalModuleGridItem so that
                // any of these events raised during loading are handled.
                Subscribe<NmsExternalModuleGridViewItemModelEvent.ThirdPartyGroupIdentifierEvent>(viewModel, OnThirdPartyGroupIdentifierEvent);
                Subscribe<NmsExternalModuleGridViewItemModelEvent.GetInsuranceEvent>(viewModel, e => e.Argument = Insurance);
                viewModel.LoadNmsExternalModuleGridItem();
            }
            return viewModel;
        }

        /// <summary>
        /// Does nothing without a subscriber; when there is one, it receives a fresh array of every
        /// current grid contract.
        /// </summary>
        private void UpdateItemCollection()
        {
            if (DataModelItemsUpdatedFunc != null)
            {
                DataModelItemsUpdatedFunc.Invoke(Binding.Select(GetDataContract).ToArray());
            }
        }

        /// <summary>
        /// Hands the editor the new-item flag, the target group and the contract, then shows it.
        /// </summary>
        private void InitializeDetailView(ThirdPartySpecialConsiderationDataContract binding, bool newOne, INmsExternalModuleGroupViewModel nmsExternalModuleGroupViewModel)
        {
            NmsExternalModuleEditorViewModel.SetNmsExternalModuleEditorData(newOne, nmsExternalModuleGroupViewModel, binding);
            IsShowEditor = true;
        }
        #endregion

        #region Commands

        public ICommand ShowThirdPartyCommand
        {
            get
            {
                return _showThirdPartyCommand;
            }
        }

        public ICommand CreateItemCommand
        {
            get
            {
                return _createItemCommand;
            }
        }

        public ICommand DeleteCommand
        {
            get
            {
                return _deleteCommand;
            }
        }

        /// <summary>
        /// Acts as a toggle: when the editor is hidden it opens on a clone of the item's contract,
        /// so cancelling discards edits; otherwise it just hides the editor. The conversion to the
        /// concrete type reaches CurrentGroup, and a failed conversion passes a null group.
        /// </summary>
        private void DoShowThirdPartyCommand(INmsExternalModuleGridViewItemModel item)
        {
            CurrentItem = item;

            if (IsShowEditor == false)
            {
                var convertedGridItem = TypeDescriptor.GetConverter(typeof(NmsExternalModuleGridViewItemModel)).ConvertFrom(item) as NmsExternalModuleGridViewItemModel;
                InitializeDetailView(GetDataContract(CurrentItem).Clone() as ThirdPartySpecialConsiderationDataContract, false, convertedGridItem == null ? null : convertedGridItem.CurrentGroup);
                CurrentItem = item;
            }
            else
            {
                IsShowEditor = false;
            }
        }

        /// <summary>
        /// Same toggle, but it opens the editor in new-item mode on an empty contract with a fresh
        /// id object.
        /// </summary>
        protected void DoCreateDataContractCommand(INmsExternalModuleGroupViewModel name)
        {
            if (IsShowEditor == false)
            {
                InitializeDetailView(new ThirdPartySpecialConsiderationDataContract { SpecialConsiderationId = new DataContractBase() }, true, name);
            }
            else
            {
                IsShowEditor = false;
            }
        }

        /// <summary>
        /// A null item is ignored; after deletion the selection is cleared and the subscriber
        /// receives the remaining contracts.
        /// </summary>
        protected virtual void DoDelete(INmsExternalModuleGridViewItemModel item)
        {
            if (item == null)
            {
                return;
            }
            DeleteItem(item);
            CurrentItem = null;
            UpdateItemCollection();
        }
        #endregion

        #region Third Party Special Consideration

        protected PrescriptionThirdPartySettingsHandlerViewModel ThirdPartySettingHandler { get; private set; }

        /// <summary>
        /// Null when the handler has no service or the service has no specific part; saved items
        /// then get a null PrescriptionService.
        /// </summary>
        private PrescriptionServiceSpecificDataContract ActivePrescriptionService
        {
            get
            {
                return ThirdPartySettingHandler.GetPrescriptionServiceDataContract != null &&
                       ThirdPartySettingHandler.GetPrescriptionServiceDataContract.PrescriptionServiceSpecific != null
                               ? ThirdPartySettingHandler.GetPrescriptionServiceDataContract.PrescriptionServiceSpecific
                               : null;
            }
        }

        /// <summary>
        /// New items are stamped with the active service and the Adjudicator third party, so the
        /// filter keeps them on the next reload; edited items are updated in place. The editor is
        /// then reset, the view is notified and the subscriber receives the contracts.
        /// </summary>
        protected override void DoSave(GridViewItemEditorEvent.ModalResult<ThirdPartySpecialConsiderationDataContract> resultEvent)
        {
            IsShowEditor = false;
            if (resultEvent.Argument.IsNewOne)
            {
                var newItem = resultEvent.Argument.Data;
                if (newItem != null)
                {
                    newItem.PrescriptionService = ActivePrescriptionService != null ? ActivePrescriptionService.ToDataContractBase() : null;
                    newItem.SpecialConsiderationThirdParty = SpecialConsiderationThirdParty.Adjudicator;
                    AddItem(newItem, true, false);
                }
            }
            else
            {
                // propagating changes
                UpdateItem(resultEvent.Argument.Data);
            }
            RaisePropertyChanged(() => CodeCollection);
            NmsExternalModuleEditorViewModel.SetNmsExternalModuleEditorData(false, null, null);

            UpdateItemCollection();
        }

        /// <summary>
        /// Only hides and resets the editor; the grid is untouched because the editor worked on a
        /// clone or a new contract.
        /// </summary>
        protected override void DoCancel(GridViewItemEditorEvent.ModalResult<ThirdPartySpecialConsiderationDataContract> resultEvent)
        {
            IsShowEditor = false;
            NmsExternalModuleEditorViewModel.SetNmsExternalModuleEditorData(false, null, null);
        }
        #endregion

        #region Event Handler

        /// <summary>
        /// Every grid item is assigned the same first group.
        /// </summary>
        private void OnThirdPartyGroupIdentifierEvent(NmsExternalModuleGridViewItemModelEvent.ThirdPartyGroupIdentifierEvent thirdPartyGroupIdentifierEvent)
        {
            thirdPartyGroupIdentifierEvent.Argument.Result = GetGroupViewModel();
        }

        /// <summary>
        /// Returns null before MakeCodeCollection has run; afterwards it always returns the first
        /// and only group.
        /// </summary>
        private INmsExternalModuleGroupViewModel GetGroupViewModel()
        {
            if (CodeGroupCollection == null)
            {
                return null;
            }

            NmsExternalModuleGroupViewModelDataContract retValue = null;

            AssignDataContext(CodeGroupCollection[0], ref retValue);

            return CodeGroupCollection[0];
        }

        /// <summary>
        /// Handles the NavigatedTo event, inquires whether the view model should be displayed in the current view context (and therefore whether its view should be displayed in the current region)
        /// </summary>
        /// <param name="requestType">The navigation request's policy that caused this method's invocation</param>
        /// <param name="parameterCollection">The parameters that were provided to help this view model examine the inquiring request more closely</param>
        /// <returns>Indicates whether the view model's view should be displayed in the current region</returns>
        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, Pharmacy.Presentation.ViewportManager.ViewParameterCollection parameterCollection)
        {
            // Region navigation is not supported for this view model, and this method always
            // throws.
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }
        /// <summary>
        /// Handles the NavigatedTo event, inquires whether the view model should be displayed in the current view context (and therefore whether its view should be displayed in the current region)
        /// </summary>
        /// <param name="requestType">The navigation request's policy that caused this method's invocation</param>
        /// <param name="parameterCollection">The parameters that were provided to help this view model examine the inquiring request more closely</param>
        /// <returns>Indicates whether the view model's view should be displayed in the current region</returns>
        protected override bool IsNavigationTarget(NavigationRequestType requestType, Pharmacy.Presentation.ViewportManager.ViewParameterCollection parameterCollection)
        {
            // Always throws as well, so the view model can never act as a navigation target.
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }
        #endregion
    }
}
