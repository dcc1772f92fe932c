/*
 * Lets the user edit the parameters of one group batch operation and publish them as an event,
 * either confirmed or cancelled. SetGroupBatchModifyParametersData receives a data contract, and
 * its runtime type picks the operation: compliance pack, refill, send to dispenser, report or
 * notification. It hands the contract to the matching embedded child view model, which is created
 * lazily. Modify and Cancel switch on the current operation, read the child's current parameters
 * back, and raise one event carrying them with a Cancelled flag. KeepCurrentSelection and four
 * report/notification flags decide whether Modify is enabled and whether the keep-selection
 * options are shown.
 */
namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    using System;
    using System.ComponentModel;
    using System.Linq.Expressions;

    using Pharmacy.DataContract.Group;
    using Pharmacy.DataContract.Prescription;
    using Pharmacy.Presentation.Container;
    using Pharmacy.Presentation.Container.Event.Argument;
    using Pharmacy.Presentation.Container.Event.Groups;
    using Pharmacy.Presentation.Container.Event.Groups.Argument;
    using Pharmacy.Presentation.Container.Event.Prescription.Argument;
    using Pharmacy.Presentation.Container.Interface;
    using Pharmacy.Presentation.Module.Prescription.Interface;
    using Pharmacy.Presentation.ViewModelService.Converter;
    using Pharmacy.Presentation.ViewModelService.Navigation;
    using Pharmacy.Presentation.ViewportManager;

    using Infrastructure.DataContract.Enum;

    using Microsoft.Practices.Prism.Commands;

    using Pharmacy.Presentation.ViewModel.Interface;
    using Infrastructure.Common.Exception;

    /// <summary>
    /// Links this view model type to ViewModelConverter, paired with its interface, for
    /// TypeDescriptor-based conversion.
    /// </summary>
    [TypeConverter(typeof(ViewModelConverter<GroupBatchModifyParametersViewModel, IGroupBatchModifyParametersViewModel>))]
    public class GroupBatchModifyParametersViewModel : ContainerViewModel, IGroupBatchModifyParametersViewModel
    {
        /// <summary>
        /// The child parameter view models are held as Lazy instances from GetViewModelFactory.
        /// Each one is built on the first read of its property, including the reads the
        /// GroupBatchOperation setter makes when it resets them.
        /// </summary>
        private readonly Lazy<IGroupBatchCompliancePackPrintingParametersViewModel> _groupBatchCompliancePackPrintingParametersViewModel;

        public IGroupBatchCompliancePackPrintingParametersViewModel GroupBatchCompliancePackPrintingParametersViewModel
        {
            get
            {
                // IsEmbedded is set only when the Lazy already holds an instance. The first read
                // creates and returns the child without setting it, so the flag applies from the
                // second read onward.
                if (_groupBatchCompliancePackPrintingParametersViewModel.IsValueCreated)
                    _groupBatchCompliancePackPrintingParametersViewModel.Value.IsEmbedded = true;

                return _groupBatchCompliancePackPrintingParametersViewModel.Value;
            }
        }

        private readonly Lazy<IGroupBatchRefillParametersViewModel> _groupBatchRefillParametersViewModel;

        public IGroupBatchRefillParametersViewModel GroupBatchRefillParametersViewModel
        {
            get { return _groupBatchRefillParametersViewModel.Value; }
        }

        private readonly Lazy<IGroupBatchSendToDispenserParametersViewModel> _groupBatchSendToDispenserParametersViewModel;

        public IGroupBatchSendToDispenserParametersViewModel GroupBatchSendToDispenserParametersViewModel
        {
            get { return _groupBatchSendToDispenserParametersViewModel.Value; }
        }

        private readonly Lazy<IGroupBatchGenerateReportParametersViewModel> _groupBatchGenerateReportParametersViewModel;

        public IGroupBatchGenerateReportParametersViewModel GroupBatchGenerateReportParametersViewModel
        {
            get { return _groupBatchGenerateReportParametersViewModel.Value; }
        }

        private readonly Lazy<IGroupBatchSendNotificationParametersViewModel> _groupBatchSendNotificationParametersViewModel;

        public IGroupBatchSendNotificationParametersViewModel GroupBatchSendNotificationParametersViewModel
        {
            get { return _groupBatchSendNotificationParametersViewModel.Value; }
        }

        /// <summary>
        /// The base class receives this class's name. All five child factories and both commands
        /// are set up here before any property setter runs, because the KeepCurrentSelection setter
        /// calls ModifyCommand.
        /// </summary>
        public GroupBatchModifyParametersViewModel()
            : base(typeof(GroupBatchModifyParametersViewModel).Name)
        {
            _groupBatchCompliancePackPrintingParametersViewModel = GetViewModelFactory<IGroupBatchCompliancePackPrintingParametersViewModel>();
            _groupBatchRefillParametersViewModel = GetViewModelFactory<IGroupBatchRefillParametersViewModel>();
            _groupBatchSendToDispenserParametersViewModel = GetViewModelFactory<IGroupBatchSendToDispenserParametersViewModel>();
            _groupBatchGenerateReportParametersViewModel = GetViewModelFactory<IGroupBatchGenerateReportParametersViewModel>();
            _groupBatchSendNotificationParametersViewModel = GetViewModelFactory<IGroupBatchSendNotificationParametersViewModel>();

            // Modify has a CanExecute predicate, so it can be disabled. Cancel has none and is
            // always executable.
            _modifyCommand = new DelegateCommand(ModifyCommandExecute, ModifyCommandCanExecute);
            _cancelCommand = new DelegateCommand(CancelCommandExecute);
        }

        #region +  Properties ...

        /// <summary>
        /// Zero means no keep-selection choice has been made, which leaves Modify disabled unless a
        /// report or notification flag is set. It is published as a bool by comparing to 1, so 1
        /// gives true and any other value gives false.
        /// </summary>
        private int _keepCurrentSelection;
        public virtual int KeepCurrentSelection
        {
            get { return _keepCurrentSelection; }
            set
            {
                _keepCurrentSelection = value;
                RaisePropertyChanged(() => KeepCurrentSelection);
                // Changing the selection is the one input here that re-queries CanExecute on its
                // own. The flag setters below leave that to the caller.
                ModifyCommand.RaiseCanExecuteChanged();
            }
        }

        private BatchOperation _groupBatchOperation;
        public BatchOperation GroupBatchOperation
        {
            get { return _groupBatchOperation; }
            set
            {
                // Assigning the same operation again returns early, so the child view models are
                // not reset in that case.
                if (_groupBatchOperation.Equals(value))
                    return;

                // On a real change, every child view model gets null data, which also forces
                // creation of any child not yet built. The change notifications for the operation
                // and its derived booleans are raised only after this reset.
                _groupBatchOperation = value;

                //Act as a reset method
                GroupBatchCompliancePackPrintingParametersViewModel.SetGroupBatchCompliancePackPrintingParametersData(null);
                GroupBatchRefillParametersViewModel.SetGroupBatchRefillParametersData(null);
                GroupBatchSendToDispenserParametersViewModel.SetGroupBatchSendToDispenserParametersData(null);
                GroupBatchGenerateReportParametersViewModel.SetGroupBatchGenerateReportParametersData(null);
                GroupBatchSendNotificationParametersViewModel.SetGroupBatchSendNotificationParametersData(null);
                //End reset

                RaisePropertyChanged(() => GroupBatchOperation);
                // The Is... properties for compliance pack, refill, dispenser and report are
                // computed from GroupBatchOperation, so they must be re-notified here.
                // IsBatchOperationSendNotification is a stored flag that this setter does not
                // change.
                RaisePropertyChanged(() => IsBatchOperationGenerateCompliancePack);
                RaisePropertyChanged(() => IsBatchOperationRefill);
                RaisePropertyChanged(() => IsBatchOperationSendToDispenser);
                RaisePropertyChanged(() => IsBatchOperationGenerateReport);
                RaisePropertyChanged(() => IsBatchOperationSendNotification);
            }
        }

        /// <summary>
        /// Exactly one of these four computed properties can be true at a time, because each
        /// compares the single GroupBatchOperation value to a different member.
        /// </summary>
        public bool IsBatchOperationGenerateCompliancePack
        {
            get { return GroupBatchOperation == BatchOperation.GenerateCompliancePack; }
        }

        public bool IsBatchOperationRefill
        {
            get { return GroupBatchOperation == BatchOperation.Refill; }
        }

        public bool IsBatchOperationSendToDispenser
        {
            get { return GroupBatchOperation == BatchOperation.SendToDispenser; }
        }

        public bool IsBatchOperationGenerateReport
        {
            get { return GroupBatchOperation == BatchOperation.GenerateReport; }
        }

		/// <summary>
		/// Set when the report being modified is a Receipt. It hides the keep-selection options and
		/// on its own enables Modify.
		/// </summary>
		private bool _isBatchOperationGenerateReportReceiptAdvancedOptions;
		public bool IsBatchOperationGenerateReportReceiptAdvancedOptions
		{
			get { return _isBatchOperationGenerateReportReceiptAdvancedOptions; }
			set
			{
				_isBatchOperationGenerateReportReceiptAdvancedOptions = value;

				RaisePropertyChanged(() => IsBatchOperationGenerateReportReceiptAdvancedOptions);
				RaisePropertyChanged(() => IsKeepCurrentSelectionOptionsVisible);
			}
		}

		/// <summary>
		/// Set when the report being modified is a DeliveryForm. Like the receipt flag, it hides
		/// the keep-selection options and enables Modify.
		/// </summary>
		private bool _isBatchOperationGenerateReportDeliveryReceipt;
		public bool IsBatchOperationGenerateReportDeliveryReceipt
		{
			get { return _isBatchOperationGenerateReportDeliveryReceipt; }
			set
			{
				_isBatchOperationGenerateReportDeliveryReceipt = value;

				RaisePropertyChanged(() => IsBatchOperationGenerateReportDeliveryReceipt);
				RaisePropertyChanged(() => IsKeepCurrentSelectionOptionsVisible);
			}
		}

		/// <summary>
		/// Set when the report being modified is a DetailedRxList. It hides the keep-selection
		/// options and enables Modify.
		/// </summary>
		private bool _isBatchOperationGenerateReportDetailedRxList;
		public bool IsBatchOperationGenerateReportDetailedRxList
		{
			get { return _isBatchOperationGenerateReportDetailedRxList; }
			set
			{
				_isBatchOperationGenerateReportDetailedRxList = value;

				RaisePropertyChanged(() => IsBatchOperationGenerateReportDetailedRxList);
				RaisePropertyChanged(() => IsKeepCurrentSelectionOptionsVisible);
			}
		}

		/// <summary>
		/// Unlike the other Is... operation properties, this is stored rather than derived.
		/// SetGroupBatchModifyParametersData clears it and sets it to true only for a notification
		/// contract.
		/// </summary>
		private bool _isBatchOperationSendNotification;
		public bool IsBatchOperationSendNotification
		{
			get { return _isBatchOperationSendNotification; }
			set
			{
				_isBatchOperationSendNotification = value;

				RaisePropertyChanged(() => IsBatchOperationSendNotification);
				RaisePropertyChanged(() => IsKeepCurrentSelectionOptionsVisible);
			}
		}

		/// <summary>
		/// True only when all four flags are false. For example, a Receipt report sets the receipt
		/// flag, so this becomes false and the keep-selection choice is hidden, while a compliance
		/// pack leaves all four false and shows it.
		/// </summary>
		public bool IsKeepCurrentSelectionOptionsVisible
		{
			get { return !IsBatchOperationGenerateReportReceiptAdvancedOptions && !IsBatchOperationGenerateReportDeliveryReceipt && !IsBatchOperationGenerateReportDetailedRxList && !IsBatchOperationSendNotification; }
		}
		#endregion

		#region +  Commands ...

		private readonly DelegateCommand _modifyCommand;
        public DelegateCommand ModifyCommand
        {
            get { return _modifyCommand; }
        }

        [ValidationErrorHandling]
        protected virtual void ModifyCommandExecute()
        {
            // Each operation routes to its own publish method with cancelled left false. A value
            // not listed here publishes nothing.
            switch (GroupBatchOperation)
            {
                case BatchOperation.GenerateCompliancePack:
                    PublishCompliancePackNewParametersEvent();
                    break;
                case BatchOperation.Refill:
                    PublishGroupBatchRefillNewParametersEvent();
                    break;
                case BatchOperation.SendToDispenser:
                    PublishGroupBatchSendToDispenserNewParametersEvent();
                    break;
                case BatchOperation.GenerateReport:
                    PublishGroupBatchGenerateReportNewParametersEvent();
                    break;
                case BatchOperation.SendNotification:
                    PublishGroupBatchSendNotificationNewParametersEvent();
                    break;
            }
        }

        protected virtual bool ModifyCommandCanExecute()
        {
            // Modify is enabled once a keep-selection value is chosen or any of the four flags is
            // set. For a refill with KeepCurrentSelection 0 it is disabled, and setting the
            // selection to 1 enables it. For a Receipt report it is enabled at once, because the
            // options that would need a choice are hidden.
            return 
                KeepCurrentSelection != 0 ||  
				IsBatchOperationGenerateReportReceiptAdvancedOptions ||
                IsBatchOperationGenerateReportDeliveryReceipt ||
                IsBatchOperationGenerateReportDetailedRxList ||
                IsBatchOperationSendNotification;
        }

        private readonly DelegateCommand _cancelCommand;
        public DelegateCommand CancelCommand
        {
            get { return _cancelCommand; }
        }

        [ValidationErrorHandling]
        protected virtual void CancelCommandExecute()
        {
            // Mirrors ModifyCommandExecute but passes true. The current parameters are still read
            // and published, and subscribers tell the two apart by the Cancelled flag.
            switch (GroupBatchOperation)
            {
                case BatchOperation.GenerateCompliancePack:
                    PublishCompliancePackNewParametersEvent(true);
                    break;
                case BatchOperation.Refill:
                    PublishGroupBatchRefillNewParametersEvent(true);
                    break;
                case BatchOperation.SendToDispenser:
                    PublishGroupBatchSendToDispenserNewParametersEvent(true);
                    break;
                case BatchOperation.GenerateReport:
                    PublishGroupBatchGenerateReportNewParametersEvent(true);
                    break;
                case BatchOperation.SendNotification:
                    PublishGroupBatchSendNotificationNewParametersEvent(true);
                    break;
            }
        }
        #endregion

        #region +  Method(s) ...

        /// <summary>
        /// Every publish method follows the same pattern: read the child's current parameters and,
        /// if any come back, raise one event. A null result raises nothing, so Modify or Cancel
        /// then has no visible effect.
        /// </summary>
        private void PublishCompliancePackNewParametersEvent(bool cancelled = false)
        {
            // The compliance-pack child is asked through its refresh-and-get call, and the
            // returned parameters are copied field by field into the event argument.
            var compliancePackParameters = GroupBatchCompliancePackPrintingParametersViewModel.RefreshGroupGetCompliancePackPrinting();

            if (compliancePackParameters != null)
            {
                Raise(new GroupBatchModifyParametersViewModelEvent.PublishCompliancePackNewParameters(this,
                    new PublishCompliancePackNewParametersArgument
                    {
                        Cancelled = cancelled,
                        KeepCurrentSelection = KeepCurrentSelection == 1,
                        Type = compliancePackParameters.CompliancePackType,
                        Format = compliancePackParameters.CompliancePackPrintingFormat,
                        AdministrationType = compliancePackParameters.AdministrationType,
                        CellsDispositionType = compliancePackParameters.CellsDispositionType,
                        JonesStartingPoint = compliancePackParameters.JonesStartingPoint,
                        DaysCount = compliancePackParameters.DaysCount,
                        StartDate = compliancePackParameters.StartDate,
                        PreviewCompliancePack = compliancePackParameters.Preview,
                        ValidatePaperType = compliancePackParameters.ValidatePaperType,
                        IncludeDeferredRx = compliancePackParameters.IncludeDeferredRx,
                        SelectedTemplate = compliancePackParameters.SelectedTemplate
                    }));
            }
        }

        /// <summary>
        /// Copies the refill child's parameters, including the receipt and label printing options,
        /// into the argument, with KeepCurrentSelection published as the value being equal to 1.
        /// </summary>
        private void PublishGroupBatchRefillNewParametersEvent(bool cancelled = false)
        {
            var groupBatchRefillParameters = GroupBatchRefillParametersViewModel.RefreshGroupGetBatchRefillParameters();

            if (groupBatchRefillParameters != null)
            {
                Raise(new GroupBatchModifyParametersViewModelEvent.PublishGroupBatchRefillNewParameters(this,
                    new PublishGroupBatchRefillNewParametersArgument
                    {
                        Cancelled = cancelled,
                        KeepCurrentSelection = KeepCurrentSelection == 1,
                        DispenseDate = groupBatchRefillParameters.DispenseDate,
                        DispensedQty = groupBatchRefillParameters.DispensedQty,
                        DaysSupply = groupBatchRefillParameters.DaysSupply,
                        IncludeDeferredRx = groupBatchRefillParameters.IncludeDeferredRx,
                        PrintReceipt = groupBatchRefillParameters.PrintReceipt,
                        PrintFormat = groupBatchRefillParameters.PrintFormat,
                        ReceiptPaginationByDepartment = groupBatchRefillParameters.ReceiptPaginationByDepartment,
                        PrintPatientLabel = groupBatchRefillParameters.PrintPatientLabel,
                        SendNotification = groupBatchRefillParameters.SendNotification
                    }));
            }
        }

        /// <summary>
        /// The child's DevicePackagingType is published under the argument name DispenserOption.
        /// All other fields keep their names.
        /// </summary>
        private void PublishGroupBatchSendToDispenserNewParametersEvent(bool cancelled = false)
        {
            var groupBatchSendToDispenserParameters = GroupBatchSendToDispenserParametersViewModel.RefreshGroupGetSendToDispenserParameters();

            if (groupBatchSendToDispenserParameters != null)
            {
                Raise(new GroupBatchModifyParametersViewModelEvent.PublishGroupBatchSendToDispenserNewParameters(this,
                    new PublishGroupBatchSendToDispenserNewParametersArgument
                    {
                        Cancelled = cancelled,
                        KeepCurrentSelection = KeepCurrentSelection == 1,
                        Dispenser = groupBatchSendToDispenserParameters.Dispenser,
                        NumberOfDays = groupBatchSendToDispenserParameters.NumberOfDays,
                        PackagingStartDate = groupBatchSendToDispenserParameters.PackagingStartDate,
                        DispenserOption = groupBatchSendToDispenserParameters.DevicePackagingType,
                        IncludeDeferredRx = groupBatchSendToDispenserParameters.IncludeDeferredRx
                    }));
            }
        }

        private void PublishGroupBatchGenerateReportNewParametersEvent(bool cancelled = false)
        {
            // The report child returns a navigation result whose Context holds a report-specific
            // contract. The else-if chain below tests it against five contract types in order, and
            // the first match decides which argument type is raised. A Context of none of these
            // types publishes nothing.
            var navigationResult = GroupBatchGenerateReportParametersViewModel.GroupGetGenerateReportParameters();

			if (navigationResult.Context is DisplayBatchReceiptAdvancedOptionsParamDataContract)
            {
                var groupBatchReceiptAdvancedOptionsParameters = navigationResult.Context as DisplayBatchReceiptAdvancedOptionsParamDataContract;
                
                // Receipt arguments always carry KeepCurrentSelection false. This matches the
                // receipt flag hiding the keep-selection options.
                Raise(new GroupBatchModifyParametersViewModelEvent.PublishGroupBatchGenerateReportNewParameters(this, new PublishGroupBatchReceiptAdvancedOptionsNewParametersArgument
                {
                    Cancelled = cancelled,
					KeepCurrentSelection = false,
                    ReportType = groupBatchReceiptAdvancedOptionsParameters.ReportType,
                    StartDate = groupBatchReceiptAdvancedOptionsParameters.StartDate,
                    EndDate = groupBatchReceiptAdvancedOptionsParameters.EndDate,
                    PrintFormat = groupBatchReceiptAdvancedOptionsParameters.PrintFormat,
                    WithOtc = groupBatchReceiptAdvancedOptionsParameters.WithOtc,
                    Summary = groupBatchReceiptAdvancedOptionsParameters.Summary,
                    IncludeRxFullyCoveredByInsurance = groupBatchReceiptAdvancedOptionsParameters.IncludeRxFullyCoveredByInsurance,
                    IncludeRxCoveredByPaperClaim = groupBatchReceiptAdvancedOptionsParameters.IncludeRxCoveredByPaperClaim,
                    IncludeClinicalServices = groupBatchReceiptAdvancedOptionsParameters.IncludeClinicalServices,
                    IncludeAdministrativeServices = groupBatchReceiptAdvancedOptionsParameters.IncludeAdministrativeServices,
                    PrintProductDetails = groupBatchReceiptAdvancedOptionsParameters.PrintProductDetails,
                    CustomMessage = groupBatchReceiptAdvancedOptionsParameters.CustomMessage,
                    NumberOfCopies = groupBatchReceiptAdvancedOptionsParameters.NumberOfCopies,
                }));
			}
			else if (navigationResult.Context is DisplayBatchDeliveryFormParamDataContract)
			{
				var displayBatchDeliveryFormParamDataContract = navigationResult.Context as DisplayBatchDeliveryFormParamDataContract;

				// Delivery-form arguments likewise always publish KeepCurrentSelection false,
				// regardless of the stored value.
				Raise(new GroupBatchModifyParametersViewModelEvent.PublishGroupBatchGenerateReportNewParameters(this, new PublishGroupBatchDeliveryFormNewParametersArgument
				{
					Cancelled = cancelled,
					KeepCurrentSelection = false,
					ReportType = displayBatchDeliveryFormParamDataContract.ReportType,
					StartDate = displayBatchDeliveryFormParamDataContract.StartDate,
					EndDate = displayBatchDeliveryFormParamDataContract.EndDate,
					IsThermalReceiptFormat = displayBatchDeliveryFormParamDataContract.IsThermalReceiptFormat,
					AddressType = displayBatchDeliveryFormParamDataContract.AddressType,
					ExcludeTotal = displayBatchDeliveryFormParamDataContract.ExcludeTotal,
					NumberOfCopies = displayBatchDeliveryFormParamDataContract.NumberOfCopies,
				}));
			}
            else if (navigationResult.Context is DisplayBatchMedicationAdministrationRecordParamDataContract)
            {
                var groupBatchMedicationAdministrationRecordParam = navigationResult.Context as DisplayBatchMedicationAdministrationRecordParamDataContract;

                // Medication administration record arguments use the stored selection, so 1
                // publishes true and 0 publishes false.
                Raise(new GroupBatchModifyParametersViewModelEvent.PublishGroupBatchGenerateReportNewParameters(this,
                    new PublishGroupBatchMedicationAdministrationRecordNewParametersArgument
                    {
                        Cancelled = cancelled,
                        KeepCurrentSelection = KeepCurrentSelection == 1,
                        ReportType = groupBatchMedicationAdministrationRecordParam.ReportType,
                        StartDate = groupBatchMedicationAdministrationRecordParam.StartDate,
                        PrintingMedicationAdministrationRecordParam = groupBatchMedicationAdministrationRecordParam.PrintingMedicationAdministrationRecordParam,
                        IncludeDeferredRx = groupBatchMedicationAdministrationRecordParam.IncludeDeferredRx,
                    }));
            }
            else if (navigationResult.Context is DisplayBatchCompliancePackPreparationParamDataContract)
            {
                var groupBatchCompliancePackPreparationParam = navigationResult.Context as DisplayBatchCompliancePackPreparationParamDataContract;

                // Compliance pack preparation arguments also publish the stored selection compared
                // to 1.
                Raise(new GroupBatchModifyParametersViewModelEvent.PublishGroupBatchGenerateReportNewParameters(this,
                    new PublishGroupBatchCompliancePackPreparationNewParametersArgument
                    {
                        Cancelled = cancelled,
                        KeepCurrentSelection = KeepCurrentSelection == 1,
                        ReportType = groupBatchCompliancePackPreparationParam.ReportType,
                        StartDate = groupBatchCompliancePackPreparationParam.StartDate,
                        PrintCompliancePackParam = groupBatchCompliancePackPreparationParam.PrintCompliancePackParam,
                        IncludeDeferredRx = groupBatchCompliancePackPreparationParam.IncludeDeferredRx,
                    }));
            }
            else if (navigationResult.Context is DisplayBatchDetailedRxListParamDataContract)
            {
                var groupBatchDetailedRxListParam = navigationResult.Context as DisplayBatchDetailedRxListParamDataContract;

                // Detailed Rx list arguments publish the stored selection compared to 1, even
                // though the DetailedRxList flag hides that option.
                Raise(new GroupBatchModifyParametersViewModelEvent.PublishGroupBatchGenerateReportNewParameters(this,
                    new PublishGroupBatchDetailedRxListNewParametersArgument
                    {
                        Cancelled = cancelled,
                        KeepCurrentSelection = KeepCurrentSelection == 1,
                        ReportType = groupBatchDetailedRxListParam.ReportType,
                        StartDate = groupBatchDetailedRxListParam.StartDate,
                        PrintPrescriptionListParam = groupBatchDetailedRxListParam.PrintPrescriptionListParam,
                    }));
            }
        }

        private void PublishGroupBatchSendNotificationNewParametersEvent(bool cancelled = false)
        {
            // The notification child is read through GetBatchSendNotificationParameters. The
            // argument carries only Cancelled, MessageType and Delay, with no KeepCurrentSelection
            // field set.
            var groupBatchSendNotificationParameters = GroupBatchSendNotificationParametersViewModel.GetBatchSendNotificationParameters();

            if (groupBatchSendNotificationParameters != null)
            {
                Raise(new GroupBatchModifyParametersViewModelEvent.PublishGroupBatchSendNotificationNewParameters(this,
                    new PublishGroupBatchSendNotificationNewParametersArgument
                    {
                        Cancelled = cancelled,
                        MessageType = groupBatchSendNotificationParameters.MessageType,
                        Delay = groupBatchSendNotificationParameters.Delay,
                    }));
            }
        }

        /// <summary>
        /// Entry point for loading a contract to modify. Selection and flags are cleared first, so
        /// nothing carries over from a previous call. The argument is then tested against five
        /// contract types with separate if blocks. A null or unrelated object leaves only the
        /// cleared state and the operation unchanged.
        /// </summary>
        public void SetGroupBatchModifyParametersData(object parameterBinding)
        {
           KeepCurrentSelection = 0;
			IsBatchOperationGenerateReportReceiptAdvancedOptions = false;
			IsBatchOperationGenerateReportDeliveryReceipt = false;
			IsBatchOperationGenerateReportDetailedRxList = false;
			IsBatchOperationSendNotification = false;

			// In each block, GroupBatchOperation is assigned before the child receives its data,
			// because a change of operation resets every child with null. Reversing the order
			// would wipe the data just handed over.
			var compliancePackParameters = parameterBinding as PrescriptionCompliancePackParametersDataContract;
            if (compliancePackParameters != null)
            {
                GroupBatchOperation = BatchOperation.GenerateCompliancePack;

                // IsModification is set on the caller's own contract object before it is handed to
                // the child.
                compliancePackParameters.IsModification = true;
                GroupBatchCompliancePackPrintingParametersViewModel.SetGroupBatchCompliancePackPrintingParametersData(compliancePackParameters);

                // The compliance-pack child is refreshed through its own refresh method. The other
                // children use RefreshGroupRaisePropertyChangedIsRequiredFieldVisible with true.
                GroupBatchCompliancePackPrintingParametersViewModel.RefreshGroupBatchCompliancePackPrintingParameters(true);
            }

            var groupBatchRefillParameters = parameterBinding as DisplayGroupBatchRefillParametersDataContract;
            if (groupBatchRefillParameters != null)
            {
                GroupBatchOperation = BatchOperation.Refill;

                groupBatchRefillParameters.IsModification = true;
                GroupBatchRefillParametersViewModel.SetGroupBatchRefillParametersData(groupBatchRefillParameters);
                GroupBatchRefillParametersViewModel.RefreshGroupRaisePropertyChangedIsRequiredFieldVisible(true);
            }

            var groupBatchSendToDispenserParameters = parameterBinding as DisplayBatchSendToDispenserParamDataContract;
            if (groupBatchSendToDispenserParameters != null)
            {
                GroupBatchOperation = BatchOperation.SendToDispenser;

                groupBatchSendToDispenserParameters.IsModification = true;
                GroupBatchSendToDispenserParametersViewModel.SetGroupBatchSendToDispenserParametersData(groupBatchSendToDispenserParameters);
                GroupBatchSendToDispenserParametersViewModel.RefreshGroupRaisePropertyChangedIsRequiredFieldVisible(true);
            }

            var groupBatchGenerateReportParameters = parameterBinding as DisplayBatchGenerateReportParamDataContract;
            if (groupBatchGenerateReportParameters != null)
            {
                GroupBatchOperation = BatchOperation.GenerateReport;

			    // Exactly one of these is true when ReportType is Receipt, DeliveryForm or
			    // DetailedRxList. Any other report type, such as a medication administration
			    // record, leaves all three false, so the keep-selection options stay visible and a
			    // choice is needed to enable Modify.
			    IsBatchOperationGenerateReportReceiptAdvancedOptions = groupBatchGenerateReportParameters.ReportType == ReportType.Receipt;
			    IsBatchOperationGenerateReportDeliveryReceipt = groupBatchGenerateReportParameters.ReportType == ReportType.DeliveryForm;
			    IsBatchOperationGenerateReportDetailedRxList = groupBatchGenerateReportParameters.ReportType == ReportType.DetailedRxList;
			    groupBatchGenerateReportParameters.IsModification = true;
                GroupBatchGenerateReportParametersViewModel.SetGroupBatchGenerateReportParametersData(groupBatchGenerateReportParameters);
                GroupBatchGenerateReportParametersViewModel.RefreshGroupRaisePropertyChangedIsRequiredFieldVisible(true);
            }

            var groupBatchSendNotificationParameters = parameterBinding as DisplayBatchSendNotificationParamDataContract;
            if (groupBatchSendNotificationParameters != null)
            {
                GroupBatchOperation = BatchOperation.SendNotification;
				// Setting this true hides the keep-selection options and enables Modify, just as
				// the report flags do.
				IsBatchOperationSendNotification = true;

				groupBatchSendNotificationParameters.IsModification = true;
                GroupBatchSendNotificationParametersViewModel.SetGroupBatchSendNotificationParametersData(groupBatchSendNotificationParameters);
                GroupBatchSendNotificationParametersViewModel.RefreshGroupRaisePropertyChangedIsRequiredFieldVisible(true);
            }

            // The flag setters above do not re-query the command. The KeepCurrentSelection reset
            // at the top ran before the flags were set, so this final call brings Modify's enabled
            // state in line with the loaded contract.
            ModifyCommand.RaiseCanExecuteChanged();
        }
        #endregion

        #region +  obsolete ...
        /// <summary>
        /// Both navigation hooks throw RequestNavigateDeprecatedException, so this view model can
        /// only be loaded through SetGroupBatchModifyParametersData and not by navigating to it.
        /// </summary>
        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }

        /// <summary>
        /// Throws like IsNavigationTarget, with the request type passed to the exception as text.
        /// </summary>
        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }
        #endregion
    }
}
