/*
 * Drives a popup for validating a work order: it lists the order's prescription rows grouped by
 * patient, records validation and counselling sign-offs, and sends the order on for processing.
 * The base class loads the order details through CallControllerRequest; ControllerRequestCallback
 * then sums the taxes and totals and refreshes every bound property. Commands either publish
 * smart-popup events, whose callbacks run later, or call the transaction controller and then
 * RefreshCurrentWorkOrder. The sign-off commands share SelectedSignOffType, the user's role checks
 * and each row's IsChecked flag to decide which prescription services get signed. Proceed first
 * checks for related workflows in progress, may ask for confirmations, then calls
 * ProcessWorkOrderValidation, which closes the popup.
 */
using Infrastructure.Client;
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Formatter;
using Infrastructure.DataContract.Helper;
using Infrastructure.DataContract.Interface;
using Infrastructure.Workflow.Client;
using Infrastructure.Workflow.Client.Interface;
using Microsoft.Practices.ObjectBuilder2;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.AR;
using Pharmacy.DataContract.AR.Enum;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Converter;
using Pharmacy.DataContract.Note;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Prescription.Enum;
using Pharmacy.DataContract.TaskItem;
using Pharmacy.DataContract.Transaction;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Model;
using Pharmacy.Presentation.Module.Transaction.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Transaction.Enum;
using Pharmacy.Presentation.Module.Transaction.Model;
using Pharmacy.Presentation.Module.Transaction.ViewModels;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.Workflow;
using System;
using Infrastructure.DataContract.Workflow;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;
using WorkOrderValidationCompositeViewModelResources = Pharmacy.Presentation.Module.Transaction.CompositeViewModels.Resources.WorkOrderValidationCompositeViewModel;

namespace Pharmacy.Presentation.Module.Transaction.CompositeViewModels
{
    /// <summary>
    /// The tile details come from the base popup view model, and this class adds the
    /// validation-specific state, commands and flow on top of them.
    /// </summary>
    public class WorkOrderValidationCompositeViewModel : WorkOrderDashboardTilePopupBaseViewModel
    {
        #region fields
        /// <summary>
        /// Created the first time it is read, wrapping ARDetails. The same instance is returned on
        /// every later read.
        /// </summary>
        private ListCollectionView _arDetailCollectionView;

        /// <summary>
        /// Chooses which sign-off kinds the sign-off commands cover. InitializeData resets it from
        /// configuration.
        /// </summary>
        private WorkOrderValidationSignOffType _selectedSignOffType;
        /// <summary>
        /// The three totals are accumulated with += in ControllerRequestCallback, so they only hold
        /// a correct sum if InitializeData has zeroed them before each load.
        /// </summary>
        private decimal _federalTaxAmount;
        private decimal _provincialTaxAmount;
        private decimal _totalAmount;
        #endregion fields

        #region properties
        public ListCollectionView ARDetailCollectionView
        {
            get
            {
                // Lazy creation assumes ARDetails is already set on the first read. A view created
                // before the details load keeps wrapping whatever collection existed at that
                // moment.
                if (_arDetailCollectionView == null)
                {
                    _arDetailCollectionView = new ListCollectionView(ARDetails);
                }
                // Grouping is cleared and re-added on every read so the view always holds exactly
                // one PatientUniqueId grouping, no matter how many times the property is raised.
                _arDetailCollectionView.GroupDescriptions.Clear();
                _arDetailCollectionView.GroupDescriptions.Add(new PropertyGroupDescription("PatientUniqueId"));
                return _arDetailCollectionView;
            }
        }

        public ObservableConcurrentCollection<EnumViewModel<WorkOrderValidationSignOffType>> SignOffTypeList
        {
            get
            {
                // The combo box items come from EnumViewModel.GetItems on each read, not from a
                // stored field.
                return EnumViewModel<WorkOrderValidationSignOffType>.GetItems();
            }
        }

        public WorkOrderValidationSignOffType SelectedSignOffType
        {
            get
            {
                return _selectedSignOffType;
            }
            set
            {
                _selectedSignOffType = value;
                RaisePropertyChanged(() => SelectedSignOffType);
                // Both sign-off commands test IsSignOffTypeSelected in their CanExecute, so they
                // must be re-evaluated whenever the selection changes.
                SignOffCommand.RaiseCanExecuteChanged();
                SignOffAndProceedCommand.RaiseCanExecuteChanged();
            }
        }

        public decimal FederalTaxAmount
        {
            get { return _federalTaxAmount; }
            set
            {
                _federalTaxAmount = value;
                RaisePropertyChanged(() => FederalTaxAmount);
            }
        }

        public decimal ProvincialTaxAmount
        {
            get { return _provincialTaxAmount; }
            set
            {
                _provincialTaxAmount = value;
                RaisePropertyChanged(() => ProvincialTaxAmount);
            }
        }

        public decimal TotalAmount
        {
            get { return _totalAmount; }
            set
            {
                _totalAmount = value;
                RaisePropertyChanged(() => TotalAmount);
            }
        }

        public string ButtonProceedContent
        {
            get
            {
                // The payment wording is used only when the order is not paid at pickup and is not
                // force-validated. Without a work order it falls back to the plain Proceed text.
                return WorkOrderDashboardTileDetails?.WorkOrder != null
                    && WorkOrderDashboardTileDetails.WorkOrder.PrePayMode != ARPrePayMode.PaymentAtPickup && !WorkOrderDashboardTileDetails.WorkOrder.ForceValidation
                    ? WorkOrderValidationCompositeViewModelResources.ProceedToPayment
                    : WorkOrderValidationCompositeViewModelResources.Proceed;
            }
        }

        public string ButtonSignOffAndProceedContent
        {
            get
            {
                return WorkOrderDashboardTileDetails?.WorkOrder != null
                    && WorkOrderDashboardTileDetails.WorkOrder.PrePayMode != ARPrePayMode.PaymentAtPickup && !WorkOrderDashboardTileDetails.WorkOrder.ForceValidation
                    ? WorkOrderValidationCompositeViewModelResources.SignOffAndProceedToPayment
                    : WorkOrderValidationCompositeViewModelResources.SignOffAndProceed;
            }
        }

        public bool IsButtonSignOffAndProceedVisible
        {
            get
            {
                // Shown while the order is not closable and at least one entry or container
                // validation is still unsigned. Counselling is not part of this check.
                return !IsWorkOrderClosable && (!AreAllRxEntryValidationSigned || !AreAllRxContainerContentValidationSigned);
            }
        }

        public bool IsPostDatedWarningVisible
        {
            get
            {
                // True when any row is post-dated against the scheduled transactions. This state
                // disables both Proceed and Sign off and proceed.
                return WorkOrderDashboardTileDetails?.ARDetails != null
                    && WorkOrderDashboardTileDetails.ARDetails.Any(arDetail => arDetail.IsPostDated(WorkOrderDashboardTileDetails.ScheduledTransactions));
            }
        }

        public bool IsForceValidationWarningVisible
        {
            get
            {
                // A force-validated order shows the warning only until it is Closed. While it is
                // visible, moving rows to another work order is disabled.
                return WorkOrderDashboardTileDetails?.WorkOrder != null
                    && WorkOrderDashboardTileDetails.WorkOrder.ForceValidation
                    && WorkOrderDashboardTileDetails.WorkOrder.Status != WorkOrderStatus.Closed;
            }
        }

        public string AllRxMustBeSignedAndClaimedWarning
        {
            get
            {
                // Uses the same pay-before-pickup and not-forced condition as the button labels,
                // so the warning and the buttons always switch together.
                return WorkOrderDashboardTileDetails?.WorkOrder != null
                    && WorkOrderDashboardTileDetails.WorkOrder.PrePayMode != ARPrePayMode.PaymentAtPickup && !WorkOrderDashboardTileDetails.WorkOrder.ForceValidation
                    ? WorkOrderValidationCompositeViewModelResources.AllRxMustBeSignedAndClaimedBeforePaymentWarning
                    : WorkOrderValidationCompositeViewModelResources.AllRxMustBeSignedAndClaimedWarning;
            }
        }

        public bool AreAllRxEntryValidationSigned
        {
            get
            {
                // Null details give false, while an empty row list gives true, because All is true
                // for an empty sequence. A null row counts as unsigned.
                return WorkOrderDashboardTileDetails?.ARDetails != null
                    && WorkOrderDashboardTileDetails.ARDetails.All(d => d != null && d.RxEntryValidationSignedMode != ARDetailSignedMode.Unsigned);
            }
        }

        public bool AreAllRxContainerContentValidationSigned
        {
            get
            {
                return WorkOrderDashboardTileDetails?.ARDetails != null
                    && WorkOrderDashboardTileDetails.ARDetails.All(d => d != null && d.ContainerContentValidationSignedMode != ARDetailSignedMode.Unsigned);
            }
        }

        public bool AreAllRxSigned
        {
            get
            {
                // Entry validation matters only when configuration requires it. For example, with
                // that setting off and every container validation signed, this is true even if
                // entry validations are unsigned.
                return (!ViewModelFactory.ApplicationContext.GetConfiguration<bool>(ConfigurationProperty.RxEntryValidationSignOffRequired) || AreAllRxEntryValidationSigned) && AreAllRxContainerContentValidationSigned;
            }
        }

        public bool IsUserNotAuthorizedRxEntryValidationSignOffWarningVisible
        {
            get
            {
                // The warning appears only while something remains to sign. Once every entry
                // validation is signed, an unauthorized user sees no warning.
                return !IsUserAuthorizedRxEntryValidationSignOff && !AreAllRxEntryValidationSigned;
            }
        }

        public bool IsUserNotAuthorizedContainerContentValidationSignOffWarningVisible
        {
            get
            {
                return !IsUserAuthorizedContainerContentValidationSignOff && !AreAllRxContainerContentValidationSigned;
            }
        }

        public bool IsUserAuthorizedRxEntryValidationSignOff
        {
            get
            {
                return ViewModelFactory.UserContextManager.HasCurrentUserRoleAccess(RoleAccessSignoff.RxEntryValidation);
            }
        }

        public bool IsUserAuthorizedContainerContentValidationSignOff
        {
            get
            {
                // Either the content container role or its delegation role is enough.
                return ViewModelFactory.UserContextManager.HasCurrentUserRoleAccess(RoleAccessSignoff.ContentContainerValidation)
                    || ViewModelFactory.UserContextManager.HasCurrentUserRoleAccess(RoleAccessSignoff.DelegationContentContainerValidation);
            }
        }

        public bool IsUserNotAuthorizedCounsellingSignOff
        {
            get
            {
                // Despite its name, this returns true when the current user does have the
                // PatientCounselling role. The warning property below inverts it.
                return ViewModelFactory.UserContextManager.HasCurrentUserRoleAccess(RoleAccessSignoff.PatientCounselling);
            }
        }

        public bool IsUserNotAuthorizedCounsellingSignOffWarningVisible
        {
            get
            {
                return !IsUserNotAuthorizedCounsellingSignOff;
            }
        }

        public bool IsWorkOrderPharmacistAdditionActive
        {
            get
            {
                return ViewModelFactory.ApplicationContext.IsOnDemandServiceActive(OnDemandService.WorkOrderPharmacistAddition);
            }
        }

        /// <summary>
        /// Created in InitializeCommands, not in the constructor, so these commands stay null until
        /// the base class calls that override.
        /// </summary>
        public DelegateCommand<Guid?> GoToPatientFileCommand { get; private set; }

        public DelegateCommand<Guid?> MoveToAnotherWorkOrderCommand { get; private set; }

        public DelegateCommand<Guid?> ManageSignOffsCommand { get; private set; }

        public DelegateCommand SignOffCommand { get; private set; }

        public DelegateCommand<Guid?> CounsellingSignOffCommand { get; private set; }

        public DelegateCommand ProceedCommand { get; private set; }

        public DelegateCommand SignOffAndProceedCommand { get; private set; }
        #endregion

        /// <summary>
        /// Only hands both controller factories to the base class. Commands and data are set up by
        /// the base through the overrides further down.
        /// </summary>
        public WorkOrderValidationCompositeViewModel(Func<ITransactionController> transactionControllerFactory, Func<IWorkflowClientController> workflowClientControllerFactory) :
            base(transactionControllerFactory, workflowClientControllerFactory)
        {

        }


        #region command executes
        private void GoToPatientFileCommandExecute(Guid? patientUniqueId)
        {
            // Remains null when no patient id is given or no details are loaded, and ClosePopup
            // then receives null.
            StartConsultationPatientFileDataContract consultationPatientFileDataContract = null;
            if (patientUniqueId != null)
            {
                if (WorkOrderDashboardTileDetails?.ARDetails != null)
                {
                    var patientFileParameter = new ConsultationPatientFileParameter(patientUniqueId.Value)
                    {
                        ShowPatientFile = false,
                        ShowPrescription = true
                    };

                    var identifiers = new List<Guid>();
                    // Collects this patient's prescriptions that still lack either validation
                    // sign-off, so the patient file opens with them pre-checked. Rows with no
                    // prescription id are skipped.
                    identifiers.AddRange(
                        WorkOrderDashboardTileDetails.ARDetails.Where(arDetail => arDetail?.Patient != null && arDetail.Patient.UniqueId == patientUniqueId.Value
                                                                               && arDetail.PrescriptionRxUniqueId != null
                                                                               && (arDetail.RxEntryValidationSignedMode == ARDetailSignedMode.Unsigned || arDetail.ContainerContentValidationSignedMode == ARDetailSignedMode.Unsigned)
                        ).Select(arDetail => arDetail.PrescriptionRxUniqueId.Value));

                    // An empty list is never assigned, which leaves the parameter's default
                    // checked collection in place.
                    if (identifiers.Any())
                    {
                        patientFileParameter.PrescriptionIdentifierCustomCheckedCollection = identifiers;
                    }

                    consultationPatientFileDataContract = new StartConsultationPatientFileDataContract
                    {
                        PatientUniqueId = patientUniqueId.Value,
                        PatientFileParameter = patientFileParameter
                    };
                }
            }
            ClosePopup(consultationPatientFileDataContract);
        }

        private void MoveToAnotherWorkOrderCommandExecute(Guid? patientUniqueId)
        {
            if (patientUniqueId == null || ARDetails == null || WorkOrderDashboardTileDetails?.WorkOrder == null)
            {
                return;
            }

            // This is a lazy query. Any, Select and First below each run it again over ARDetails,
            // so the checks must not change between those calls.
            var selectedArDetails = ARDetails.Where(d => d.IsChecked && d.PatientUniqueId == patientUniqueId);
            if (!selectedArDetails.Any())
            {
                return;
            }

            var arDetailUniqueIds = selectedArDetails.Select(d => d.ARDetailUniqueId).ToList();

            // The patient is taken from the first checked row. Every selected row has the same
            // PatientUniqueId because of the filter above.
            var patient = selectedArDetails.Select(d => d.FullPatient).First();

            var additionalData = new MoveToAnotherWorkOrderAdditionalData
            {
                Patient = patient,
                CurrentWorkOrder = WorkOrderDashboardTileDetails.WorkOrder,
                ARDetailUniqueIds = arDetailUniqueIds
            };

            var moveToAnotherWorkOrderPopupSettings = new ShowShellRibbonMenuSmartPopupEventWithDataAndResponseCallback<MoveToAnotherWorkOrderAdditionalData, EmptyDataContract>
            {
                Show = true,
                SmartPopupType = ShellRibbonMenuSmartPopupType.MoveToAnotherWorkOrder,
                AdditionalData = additionalData,
                ResponseCallback = response =>
                {
                    // The callback runs when the move popup closes. The order is reloaded only if
                    // the user confirmed the move.
                    if (!response.IsCancelled)
                    {
                        RefreshCurrentWorkOrder();
                    }
                }
            };

            EventManager.Publish<ShowShellRibbonMenuSmartPopupEvent>(moveToAnotherWorkOrderPopupSettings);
        }

        private bool MoveToAnotherWorkOrderCommandCanExecute(Guid? patientUniqueId)
        {
            // The per-patient button is enabled only with at least one checked row for that
            // patient, the pharmacist-addition service active, and no active force-validation
            // warning.
            return ARDetails != null && ARDetails.Any(d => d.IsChecked && d.PatientUniqueId == patientUniqueId)
                                     && IsWorkOrderPharmacistAdditionActive && !IsForceValidationWarningVisible;
        }

        private void ManageSignOffsCommandExecute(Guid? patientUniqueId)
        {
            if (patientUniqueId == null || ARDetails == null || WorkOrderDashboardTileDetails?.WorkOrder == null)
            {
                return;
            }

            // Rows without a prescription service are excluded here because their UniqueId is
            // collected just below.
            var selectedArDetails = ARDetails.Where(d => d.IsChecked && d.PatientUniqueId == patientUniqueId && d.PrescriptionService != null);
            if (!selectedArDetails.Any())
            {
                return;
            }

            var prescriptionServiceUniqueIds = selectedArDetails.Select(d => d.PrescriptionService.UniqueId).ToList();

            var patient = selectedArDetails.Select(d => d.FullPatient).First();

            var additionalData = new StakeHolderParametersAdditionalData
            {
                PrescriptionServiceUniqueIds = prescriptionServiceUniqueIds
            };

            // A null FullPatient leaves PatientName unset rather than failing.
            if (patient != null)
            {
                additionalData.PatientName = patient.FullName();
            }

            var signOffPopupSettings = new ShowShellRibbonMenuSmartPopupEventWithDataAndResponseCallback<StakeHolderParametersAdditionalData, PrescriptionServiceSignatureChangedDataContract[]>
            {
                Show = true,
                SmartPopupType = ShellRibbonMenuSmartPopupType.RxSignedOff,
                AdditionalData = additionalData,
                ResponseCallback = response =>
                {
                    // Changes are applied only for a confirmed, non-empty set of signatures, and
                    // they go to the same service ids that opened the popup.
                    if (!response.IsCancelled && response.Value != null && response.Value.Any())
                    {
                        var applyStakeHolderChanges = new ApplyStakeHolderChangesDataContract
                        {
                            PrescriptionServiceUniqueIds = prescriptionServiceUniqueIds,
                            SignOffs = response.Value
                        };

                        TransactionController.ApplyStakeHolderChanges(applyStakeHolderChanges);
                        RefreshCurrentWorkOrder();

                        // The response flag tells whoever receives the popup result to refresh the
                        // dashboard's work order statuses after it closes.
                        if (WorkOrderDashboardTilePopupResponse == null)
                        {
                            WorkOrderDashboardTilePopupResponse = new WorkOrderDashboardTilePopupResponse();
                        }
                        WorkOrderDashboardTilePopupResponse.CallRefreshWorkOrderStatusesEvent = true;
                    }
                }
            };
            EventManager.Publish<ShowShellRibbonMenuSmartPopupEvent>(signOffPopupSettings);
        }

        private bool ManageSignOffsCommandCanExecute(Guid? patientUniqueId)
        {
            return ARDetails != null && ARDetails.Any(d => d.IsChecked && d.PatientUniqueId == patientUniqueId && d.PrescriptionService != null);
        }

        private void SignOffCommandExecute()
        {
            var stakeHolders = new List<AddOrUpdateStakeHolderDataContract>();
            // With checkedOnly set to true, only checked rows are signed. Each builder adds at
            // most one contract, so this list has zero, one or two entries.
            stakeHolders.AddRange(GetRxEntryValidationStakeHolders(true));
            stakeHolders.AddRange(GetContentContainerValidationStakeHolders(true));

            // A contract is added whenever the user is authorized and its type is selected, even
            // if no rows matched, so this test depends on those two conditions rather than on row
            // counts.
            if (stakeHolders.Any())
            {
                TransactionController.AddOrUpdateStakeHolders(stakeHolders);
                RefreshCurrentWorkOrder();

                if (WorkOrderDashboardTilePopupResponse == null)
                    WorkOrderDashboardTilePopupResponse = new WorkOrderDashboardTilePopupResponse();
                WorkOrderDashboardTilePopupResponse.CallRefreshWorkOrderStatusesEvent = true;
            }
        }

        private bool SignOffCommandCanExecute()
        {
            if (ARDetails == null)
            {
                return false;
            }

            // Each branch needs the role, a checked unsigned row of that kind, and a matching
            // selected type. For example, with All selected, a container-only user with one
            // checked unsigned container row is enabled by the second branch.
            if (IsUserAuthorizedRxEntryValidationSignOff)
            {
                if (ARDetails.Any(d => d.IsChecked && d.IsUnsignedRxEntryValidation) && IsSignOffTypeSelected(WorkOrderValidationSignOffType.RxEntryValidation))
                {
                    return true;
                }
            }

            if (IsUserAuthorizedContainerContentValidationSignOff)
            {
                if (ARDetails.Any(d => d.IsChecked && d.IsUnsignedContainerContentValidation) && IsSignOffTypeSelected(WorkOrderValidationSignOffType.ContentContainerValidation))
                {
                    return true;
                }
            }

            return false;
        }

        private void CounsellingSignOffCommandExecute(Guid? patientUniqueId)
        {
            if (patientUniqueId != null && ARDetails != null)
            {
                // The first row of the patient supplies the counselling type and phone number, and
                // that one signature is then applied to every prescription service of that
                // patient.
                var counselling = ARDetails.FirstOrDefault(a => a?.PatientUniqueId == patientUniqueId.Value);
                var prescriptionServices = ARDetails.Where(a => a?.PatientUniqueId == patientUniqueId.Value && a?.PrescriptionService != null).Select(a => a.PrescriptionService);

                if (counselling != null && prescriptionServices.Any())
                {
                    // Only ByTelephone puts the formatted phone number in the note. Every other
                    // type writes its localized name instead.
                    string counsellingNoteText = counselling.SelectedCounsellingType == CounsellingType.ByTelephone ?
                                   string.Format(WorkOrderValidationCompositeViewModelResources.CounsellingPhoneNumber, PhoneNumberFormatter.GetFormattedPhoneNumber(counselling.CounsellingPhoneNumber)) :
                                   EnumHelper.GetLocalizedText(counselling.SelectedCounsellingType);

                    // By telephone is recorded as Accepted with phone transmission, while any
                    // other type is recorded as Refused with no advice data. Both cases attach an
                    // active note carrying the text built above.
                    var prescriptionServiceSignature = new PrescriptionServiceSignatureDataContract
                    {
                        Type = StakeholderType.PatientAdvice,
                        Date = DateTime.UtcNow,
                        PatientResponse = counselling.SelectedCounsellingType == CounsellingType.ByTelephone ? PatientResponse.Accepted : PatientResponse.Refused,
                        PatientAdvice = counselling.SelectedCounsellingType != CounsellingType.ByTelephone ? null : new PatientAdviceDataContract
                        {
                            TransmissionMode = AdviceTransmissionMode.ByPhone
                        },
                        Note = new NoteDataContract
                        {
                            CreationDate = DateTime.UtcNow,
                            Subject = new SubjectDataContract { Name = StakeholderType.PatientAdvice.ToString() },
                            Status = TypeState.Active,
                            NoteDetails = new[] { new NoteDetailDataContract
                            {
                                CreationDate = DateTime.UtcNow,
                                ModificationDate = DateTime.UtcNow,
                                Status = TypeState.Active,
                                Type = NoteType.Normal,
                                Text = counsellingNoteText,
                                CreatorUserIdentifier = new UserIdentifierDataContract
                                {
                                    UniqueId = ViewModelFactory.ApplicationContext.ActiveUser.UserUid,
                                    UserName = ViewModelFactory.ApplicationContext.ActiveUser.FullName
                                },
                                Importance = Importance.Normal
                            }}
                        }
                    };

                    var stakeHolder = new AddOrUpdateStakeHolderDataContract
                    {
                        PrescriptionServices = prescriptionServices.ToList(),
                        PrescriptionServiceSignature = prescriptionServiceSignature
                    };

                    // Sent as a single stakeholder request, followed by a reload so the
                    // counselling state on each row updates.
                    TransactionController.AddOrUpdateStakeHolders(new List<AddOrUpdateStakeHolderDataContract> { stakeHolder });
                    RefreshCurrentWorkOrder();
                }
            }
        }

        private bool CounsellingSignOffCommandCanExecute(Guid? patientUniqueId)
        {
            // Uses the raw role check, which is the same one behind
            // IsUserNotAuthorizedCounsellingSignOff, plus at least one unsigned-counselling row
            // for the patient.
            return ViewModelFactory.UserContextManager.HasCurrentUserRoleAccess(RoleAccessSignoff.PatientCounselling) && ARDetails != null &&
                   ARDetails.Any(a => a?.PatientUniqueId == patientUniqueId && a?.IsUnsignedCounselling == true);
        }

        private void ProceedCommandExecute()
        {
            // Any related workflow already in progress for these patients shows a message and
            // stops here before any confirmation or processing.
            if (CheckIfRelatedWorkflowInProgress())
            {
                return;
            }

            // Unsigned rows reach this point only when CanProceedWithoutSignatures allows it, and
            // the user must confirm first. When everything is signed, processing starts directly
            // with the flag false.
            if (!AreAllRxSigned && CanProceedWithoutSignatures())
            {
                CheckIfProcessWithoutSignature(HandleWorkOrderValidationProcessing);
            }
            else
            {
                HandleWorkOrderValidationProcessing(false);
            }
        }

        private bool ProceedCommandCanExecute()
        {
            // Needs loading finished, at least one row, everything signed or an allowed bypass,
            // and no post-dated rows.
            return !IsLoading && ARDetails != null && ARDetails.Any() &&
                   (AreAllRxSigned || CanProceedWithoutSignatures()) &&
                   !IsPostDatedWarningVisible;
        }

        private bool CanProceedWithoutSignatures()
        {
            // The master setting has to be on. After that, a global container bypass allows
            // proceeding outright.
            if (!ViewModelFactory.ApplicationContext.GetConfiguration<bool>(ConfigurationProperty.AllowCompletingOrderWithoutSignatures))
                return false;

            if (ViewModelFactory.ApplicationContext.GetConfiguration<bool>(ConfigurationProperty.BypassAllContainerValidationsForDispense))
                return true;

            var indicatorContentContainerValidationSignOff = ViewModelFactory.ApplicationContext.GetConfiguration<IndicatorContentContainerValidationSignOffDataContract>(ConfigurationProperty.IndicatorContentContainerValidationSignOff);
            // The indicator is checked per row only when its start-date string parses. Otherwise
            // the decision falls through to the indicator type alone.
            if (DateTime.TryParse(indicatorContentContainerValidationSignOff.IndicatorContentContainerValidationSignOffStartDate, out DateTime indicatorContentContainerValidationSignOffStartDate))
            {
                if (WorkOrderDashboardTileDetails?.ARDetails.ShouldBypassValidationSignOff(indicatorContentContainerValidationSignOff) == true)
                    return true;
            }

            // The last fallback allows proceeding only for the
            // NotifyAndAllowSigningPreviousDispenseAfterRefill type.
            return indicatorContentContainerValidationSignOff.IndicatorContentContainerValidationSignOffType == MissingContentContainerValidationSignOff.NotifyAndAllowSigningPreviousDispenseAfterRefill;
        }

        private void SignOffAndProceedCommandExecute()
        {
            if (CheckIfRelatedWorkflowInProgress())
            {
                return;
            }

            var stakeHolders = new List<AddOrUpdateStakeHolderDataContract>();
            // With checkedOnly set to false, every unsigned row is signed whether checked or not,
            // limited by the selected type and the user's roles.
            stakeHolders.AddRange(GetRxEntryValidationStakeHolders(false));
            stakeHolders.AddRange(GetContentContainerValidationStakeHolders(false));

            if (stakeHolders.Any())
            {
                TransactionController.AddOrUpdateStakeHolders(stakeHolders);

                if (WorkOrderDashboardTilePopupResponse == null)
                    WorkOrderDashboardTilePopupResponse = new WorkOrderDashboardTilePopupResponse();
                WorkOrderDashboardTilePopupResponse.CallRefreshWorkOrderStatusesEvent = true;
            }

            // Processing always continues afterwards with the without-signature flag false,
            // whether or not any stakeholder was sent.
            HandleWorkOrderValidationProcessing(false);
        }

        private bool SignOffAndProceedCommandCanExecute()
        {
            if (ARDetails == null || !ARDetails.Any())
            {
                return false;
            }

            if (IsPostDatedWarningVisible)
            {
                return false;
            }

            // An unsigned required entry validation blocks the command unless that type is
            // selected and the user may sign it. For example, with RxEntryValidation required and
            // unsigned, selecting ContentContainerValidation only disables the button.
            if (ViewModelFactory.ApplicationContext.GetConfiguration<bool>(ConfigurationProperty.RxEntryValidationSignOffRequired) && !AreAllRxEntryValidationSigned)
            {
                if (!IsSignOffTypeSelected(WorkOrderValidationSignOffType.RxEntryValidation) || !IsUserAuthorizedRxEntryValidationSignOff)
                {
                    return false;
                }
            }

            // Container validation is always required, so any unsigned container row needs the
            // type selected and the matching role.
            if (!AreAllRxContainerContentValidationSigned)
            {
                if (!IsSignOffTypeSelected(WorkOrderValidationSignOffType.ContentContainerValidation) || !IsUserAuthorizedContainerContentValidationSignOff)
                {
                    return false;
                }
            }

            return true;
        }
        #endregion

        #region virtual methods overrides
        protected override ShellRibbonMenuSmartPopupType GetSmartPopupType()
        {
            return ShellRibbonMenuSmartPopupType.WorkOrderValidation;
        }

        protected override void CallControllerRequest(Action<WorkOrderDashboardTileDetailsDataContract> callback)
        {
            // The base class passes in the callback that stores the loaded details.
            // CancelControllerRequest below stops that same request.
            TransactionController.GetWorkOrderValidationDashboardTileDetails(WorkOrderDashboardTilePopupAdditionalData.WorkOrderUniqueId, callback);
        }

        protected override void CancelControllerRequest()
        {
            TransactionController.CancelGetWorkOrderValidationDashboardTileDetails();
        }

        protected override void ControllerRequestCallback()
        {
            // Sums every row's taxes and totals, skipping null federal or provincial tax values.
            // For example, rows with federal tax 1.50 and null give 1.50.
            if (WorkOrderDashboardTileDetails.ARDetails != null)
            {
                foreach (var arDetail in WorkOrderDashboardTileDetails.ARDetails)
                {
                    if (arDetail.FederalTax != null)
                    {
                        FederalTaxAmount += arDetail.FederalTax.Value;
                    }

                    if (arDetail.ProvincialTax != null)
                    {
                        ProvincialTaxAmount += arDetail.ProvincialTax.Value;
                    }

                    TotalAmount += arDetail.TotalAmount;
                }

                // A null patient id refreshes the commands and every row binding.
                RefreshBinding(null);
            }

            // All of these getters read the newly loaded details, so each must be raised for the
            // view to pick up the new values.
            RaisePropertyChanged(() => ARDetailCollectionView);
            RaisePropertyChanged(() => ButtonProceedContent);
            RaisePropertyChanged(() => ButtonSignOffAndProceedContent);
            RaisePropertyChanged(() => IsButtonSignOffAndProceedVisible);
            RaisePropertyChanged(() => IsPostDatedWarningVisible);
            RaisePropertyChanged(() => IsForceValidationWarningVisible);
            RaisePropertyChanged(() => AllRxMustBeSignedAndClaimedWarning);
            RaisePropertyChanged(() => AreAllRxEntryValidationSigned);
            RaisePropertyChanged(() => AreAllRxContainerContentValidationSigned);
            RaisePropertyChanged(() => AreAllRxSigned);
            RaisePropertyChanged(() => IsUserNotAuthorizedRxEntryValidationSignOffWarningVisible);
            RaisePropertyChanged(() => IsUserNotAuthorizedContainerContentValidationSignOffWarningVisible);
        }

        protected override void InitializeCommands()
        {
            // The base commands are built first. This override then creates this popup's commands
            // with their CanExecute predicates.
            base.InitializeCommands();
            GoToPatientFileCommand = new DelegateCommand<Guid?>(GoToPatientFileCommandExecute);
            MoveToAnotherWorkOrderCommand = new DelegateCommand<Guid?>(MoveToAnotherWorkOrderCommandExecute, MoveToAnotherWorkOrderCommandCanExecute);
            ManageSignOffsCommand = new DelegateCommand<Guid?>(ManageSignOffsCommandExecute, ManageSignOffsCommandCanExecute);
            SignOffCommand = new DelegateCommand(SignOffCommandExecute, SignOffCommandCanExecute);
            CounsellingSignOffCommand = new DelegateCommand<Guid?>(CounsellingSignOffCommandExecute, CounsellingSignOffCommandCanExecute);
            ProceedCommand = new DelegateCommand(ProceedCommandExecute, ProceedCommandCanExecute);
            SignOffAndProceedCommand = new DelegateCommand(SignOffAndProceedCommandExecute, SignOffAndProceedCommandCanExecute);
        }

        /// <summary>
        /// Also raises the Sign off and proceed visibility, since it depends on the same signing
        /// state as the commands.
        /// </summary>
        protected override void RaiseCanExecuteChanged()
        {
            base.RaiseCanExecuteChanged();
            MoveToAnotherWorkOrderCommand.RaiseCanExecuteChanged();
            ManageSignOffsCommand.RaiseCanExecuteChanged();
            SignOffCommand.RaiseCanExecuteChanged();
            CounsellingSignOffCommand.RaiseCanExecuteChanged();
            ProceedCommand.RaiseCanExecuteChanged();
            SignOffAndProceedCommand.RaiseCanExecuteChanged();
            RaisePropertyChanged(() => IsButtonSignOffAndProceedVisible);
        }

        protected override void InitializeData(bool refreshCurrentWorkOrder = false)
        {
            base.InitializeData(refreshCurrentWorkOrder);

            // All covers both kinds when entry validation is required. Otherwise only container
            // validation is offered as the default.
            SelectedSignOffType = ViewModelFactory.ApplicationContext.GetConfiguration<bool>(ConfigurationProperty.RxEntryValidationSignOffRequired) ?
                                  WorkOrderValidationSignOffType.All :
                                  WorkOrderValidationSignOffType.ContentContainerValidation;

            // Zeroing here is what keeps the += sums in ControllerRequestCallback from carrying
            // over between loads.
            FederalTaxAmount = decimal.Zero;
            ProvincialTaxAmount = decimal.Zero;
            TotalAmount = decimal.Zero;

            RaisePropertyChanged(() => ARDetailCollectionView);
            RaisePropertyChanged(() => ButtonProceedContent);
            RaisePropertyChanged(() => ButtonSignOffAndProceedContent);
            RaisePropertyChanged(() => IsButtonSignOffAndProceedVisible);
            RaisePropertyChanged(() => IsPostDatedWarningVisible);
            RaisePropertyChanged(() => IsForceValidationWarningVisible);
            RaisePropertyChanged(() => AllRxMustBeSignedAndClaimedWarning);
            RaisePropertyChanged(() => AreAllRxEntryValidationSigned);
            RaisePropertyChanged(() => AreAllRxContainerContentValidationSigned);
            RaisePropertyChanged(() => AreAllRxSigned);
            RaisePropertyChanged(() => IsUserNotAuthorizedRxEntryValidationSignOffWarningVisible);
            RaisePropertyChanged(() => IsUserNotAuthorizedContainerContentValidationSignOffWarningVisible);
        }

        /// <summary>
        /// Refreshes the three row-selection commands, then the bindings of either all rows or only
        /// the given patient's rows.
        /// </summary>
        public void RefreshBinding(Guid? patientUniqueId)
        {
            SignOffCommand.RaiseCanExecuteChanged();
            MoveToAnotherWorkOrderCommand.RaiseCanExecuteChanged();
            ManageSignOffsCommand.RaiseCanExecuteChanged();
            // ForEach is the ObjectBuilder2 extension and runs over ARDetails directly, so
            // ARDetails must be non-null here.
            ARDetails.ForEach(arDetail =>
            {
                if (patientUniqueId == null || arDetail.PatientUniqueId == patientUniqueId.Value)
                {
                    arDetail.RefreshBinding();
                }
            });
        }
        #endregion

        #region public methods
        public void UpdateIsAllARDetailsChecked(bool value, Guid patientUniqueId)
        {
            if (ARDetails == null)
            {
                return;
            }

            // Sets one patient's check flags, then refreshes only that patient's rows together
            // with the selection commands.
            ARDetails.Where(arDetail => arDetail.PatientUniqueId == patientUniqueId).ForEach(arDetail =>
            {
                arDetail.IsChecked = value;
            });

            RefreshBinding(patientUniqueId);
        }

        public bool GetIsAllARDetailsChecked(Guid patientUniqueId)
        {
            if (ARDetails == null)
            {
                return false;
            }

            // A patient with no rows gives true, because All is true for an empty sequence.
            return ARDetails.Where(arDetail => arDetail.PatientUniqueId == patientUniqueId).All(arDetail => arDetail.IsChecked);
        }

        public bool GetIsAnyRxCounsellingSignOffNeededForPatient(Guid patientUniqueId)
        {
            // Matches on the row's Patient.UniqueId, not on PatientUniqueId, and ignores null
            // rows.
            return WorkOrderDashboardTileDetails?.ARDetails != null
                && WorkOrderDashboardTileDetails.ARDetails.Any(arDetail => arDetail != null
                                                                        && arDetail.Patient?.UniqueId == patientUniqueId
                                                                        && arDetail?.CounsellingSignedMode == ARDetailSignedMode.Unsigned);
        }
        #endregion

        #region private methods
        private bool IsSignOffTypeSelected(WorkOrderValidationSignOffType signOffType)
        {
            // All matches every requested type, so with All selected both builders below produce a
            // contract.
            return SelectedSignOffType == WorkOrderValidationSignOffType.All || SelectedSignOffType == signOffType;
        }

        private IEnumerable<AddOrUpdateStakeHolderDataContract> GetRxEntryValidationStakeHolders(bool checkedOnly)
        {
            var stakeHolders = new List<AddOrUpdateStakeHolderDataContract>();

            // Without the role or the selected type this returns an empty list. Otherwise it
            // returns one Pharmacist contract, whose service list may be empty.
            if (IsUserAuthorizedRxEntryValidationSignOff && IsSignOffTypeSelected(WorkOrderValidationSignOffType.RxEntryValidation))
            {
                var prescriptionServices = ARDetails.Where(d => (!checkedOnly || d.IsChecked) && d.IsUnsignedRxEntryValidation && d.PrescriptionService != null).Select(d => d.PrescriptionService);

                stakeHolders.Add(new AddOrUpdateStakeHolderDataContract
                {
                    PrescriptionServices = prescriptionServices.ToList(),
                    StakeholderType = StakeholderType.Pharmacist
                });
            }

            return stakeHolders;
        }

        private IEnumerable<AddOrUpdateStakeHolderDataContract> GetContentContainerValidationStakeHolders(bool checkedOnly)
        {
            var stakeHolders = new List<AddOrUpdateStakeHolderDataContract>();

            if (IsUserAuthorizedContainerContentValidationSignOff && IsSignOffTypeSelected(WorkOrderValidationSignOffType.ContentContainerValidation))
            {
                // The same container sign-off is recorded as ResponsiblePharmacist when the active
                // user is the responsible one, and as Technician otherwise.
                var stakeholderType = ViewModelFactory.ApplicationContext.ActiveUserIsResponsible
                    ? StakeholderType.ResponsiblePharmacist
                    : StakeholderType.Technician;

                var prescriptionServices = ARDetails.Where(d => (!checkedOnly || d.IsChecked) && d.IsUnsignedContainerContentValidation && d.PrescriptionService != null).Select(d => d.PrescriptionService);

                stakeHolders.Add(new AddOrUpdateStakeHolderDataContract
                {
                    PrescriptionServices = prescriptionServices.ToList(),
                    StakeholderType = stakeholderType
                });
                // The lazy query runs again here, and a removal event is published for each
                // service's content-container indicator as soon as the contract is built, before
                // the controller call is made.
                prescriptionServices.ToList().ForEach(p => EventManager.Publish(new ServiceTreeItemChangesEvent { RemovePrescriptionServiceContentContainerIndicator = p.UniqueId }));
            }

            return stakeHolders;
        }

        private bool CheckIfRelatedWorkflowInProgress()
        {
            if (ARDetails == null)
            {
                return false;
            }

            // Each patient id is sent once to the workflow client, which returns the related
            // workflows still in progress.
            var patientUniqueIds = ARDetails.Select(d => d.PatientUniqueId).Distinct();

            var relatedWorkflows = WorkflowClientController.GetWorkOrderValidationRelatedWorkflows(patientUniqueIds);

            if (relatedWorkflows.Any())
            {
                var workflows = new List<string>();
                foreach (var relatedWorkflow in relatedWorkflows)
                {
                    // One formatted line per workflow, which are then joined with new lines into
                    // the message content.
                    workflows.Add(FormatRelatedWorkflow(relatedWorkflow));
                }

                var showMessage = new ShowShellRibbonMenuSmartPopupEventShowMessage
                {
                    Show = true,
                    SmartPopupType = ShellRibbonMenuSmartPopupType.ShowMessage,
                    AdditionalData = new Pharmacy.Presentation.Model.ShowMessageAdditionalData
                    {
                        Title = WorkOrderValidationCompositeViewModelResources.RelatedWorkflowPopupTitle,
                        Content = string.Format(WorkOrderValidationCompositeViewModelResources.RelatedWorkflowPopupContent, string.Join(System.Environment.NewLine, workflows)),
                        OkCommandVisible = true,
                    }
                };

                EventManager.Publish<ShowShellRibbonMenuSmartPopupEvent>(showMessage);

                // True tells the caller to stop. The message popup only offers OK and has no
                // callback.
                return true;
            }

            return false;
        }

        private void CheckIfProcessWithoutSignature(Action<bool> handleWorkOrderValidationProcessing)
        {
            var showMessage = new ShowShellRibbonMenuSmartPopupEventShowMessage
            {
                Show = true,
                SmartPopupType = ShellRibbonMenuSmartPopupType.ShowMessage,
                AdditionalData = new Pharmacy.Presentation.Model.ShowMessageAdditionalData
                {
                    Title = WorkOrderValidationCompositeViewModelResources.CompleteWithoutSignatureConfirmationTitle,
                    Content = WorkOrderValidationCompositeViewModelResources.CompleteWithoutSignatureConfirmationText,
                    YesCommandVisible = true,
                    NoCommandVisible = true
                },
                ResponseCallback = response =>
                {
                    // Only Yes continues, with the without-signature flag true. No or closing the
                    // popup does nothing.
                    if (response.YesCommandSelected)
                    {
                        handleWorkOrderValidationProcessing?.Invoke(true);
                    }
                }
            };

            EventManager.Publish<ShowShellRibbonMenuSmartPopupEvent>(showMessage);
        }

        private string FormatRelatedWorkflow(IWorkflowDataContext relatedWorkflow)
        {
            if (relatedWorkflow == null)
            {
                // A null workflow gives an empty line in the joined message.
                return String.Empty;
            }

            var value = relatedWorkflow.WorkflowType.GetLocalizedText();

            // The tag is appended only for these two workflow types and only when it is not blank,
            // giving text such as the type name, then the tag, then the owner in parentheses.
            if (relatedWorkflow.WorkflowType == WorkflowType.WorkOrderProcessingDone || relatedWorkflow.WorkflowType == WorkflowType.HomecareKitProcessing)
            {
                if (!String.IsNullOrWhiteSpace(relatedWorkflow.Tag))
                {
                    value += $" {relatedWorkflow.Tag}";
                }
            }

            var workflowOwner = relatedWorkflow.WorkflowOwner();

            if (workflowOwner != null)
            {
                // Last name and first name are passed in that order, and the formatter returns
                // them as first name, space, last name.
                value += $" ({FullNameFormatter.GetFormattedFirstNameSpaceLastName(workflowOwner.LastName, workflowOwner.FirstName)})";
            }

            return value;
        }

        private void HandleWorkOrderValidationProcessing(bool proceedWithoutSignature)
        {
            // With no work order loaded there is nothing to process, and the popup stays open.
            if (WorkOrderDashboardTileDetails?.WorkOrder == null)
            {
                return;
            }

            if (ShouldShowSkipPackagingDeliveryNotificationPopup())
            {
                var showMessage = new ShowShellRibbonMenuSmartPopupEventShowMessage
                {
                    Show = true,
                    SmartPopupType = ShellRibbonMenuSmartPopupType.ShowMessage,
                    AdditionalData = new Pharmacy.Presentation.Model.ShowMessageAdditionalData
                    {
                        Title = WorkOrderValidationCompositeViewModelResources.PackagingDeliveryNotificationConfirmationTitle,
                        Content = WorkOrderValidationCompositeViewModelResources.PackagingDeliveryNotificationConfirmationText,
                        YesCommandVisible = true,
                        NoCommandVisible = true
                    },
                    ResponseCallback = response =>
                    {
                        // Answering No sets the skip flag to true. Yes, or a null response, gives
                        // false. Either answer still processes the order.
                        ProcessWorkOrderValidation(response?.NoCommandSelected ?? false, proceedWithoutSignature);
                    }
                };

                EventManager.Publish<ShowShellRibbonMenuSmartPopupEvent>(showMessage);
            }
            else
            {
                ProcessWorkOrderValidation(false, proceedWithoutSignature);
            }
        }

        private void ProcessWorkOrderValidation(bool skipPackagingDeliveryNotificationIfPharmacyDefaultPayment, bool proceededWithoutSignature)
        {
            // The request combines the work order id from the popup's data with both flags
            // gathered earlier in the flow.
            var processWorkOrderValidationRequest = new ProcessWorkOrderValidationRequestDataContract(WorkOrderDashboardTilePopupAdditionalData.WorkOrderUniqueId)
            {
                SkipPackagingDeliveryNotificationIfPharmacyDefaultPayment = skipPackagingDeliveryNotificationIfPharmacyDefaultPayment,
                ProceededWithoutSignature = proceededWithoutSignature
            };

            TransactionController.ProcessWorkOrderValidation(processWorkOrderValidationRequest);

            // The popup is closed with a null result only after the request has been sent and the
            // responsible has been saved.
            SaveResponsible();
            ClosePopup(null);
        }

        private bool ShouldShowSkipPackagingDeliveryNotificationPopup()
        {
            // A null setting turns the question off entirely.
            var switchToWorkOrderCompletedStatusIfActionRequiredOlderThanXDays = ViewModelFactory.ApplicationContext.GetConfiguration<int?>(ConfigurationProperty.SkipWorkOrderPackagingDeliveryNotificationExceedingXDays);

            if (switchToWorkOrderCompletedStatusIfActionRequiredOlderThanXDays == null)
                return false;

            // Only pay-at-pickup orders with a due date qualify. For example, with 3 days
            // configured, an order due five days ago gives a due date plus 3 that is two days in
            // the past, so the question is shown.
            if (WorkOrderDashboardTileDetails.WorkOrder.PrePayMode == ARPrePayMode.PaymentAtPickup && WorkOrderDashboardTileDetails.WorkOrder.DueDate.HasValue)
                return WorkOrderDashboardTileDetails.WorkOrder.DueDate.Value.AddDays(switchToWorkOrderCompletedStatusIfActionRequiredOlderThanXDays.Value) <= DateTime.Now;

            return false;
        }
        #endregion
    }
}
