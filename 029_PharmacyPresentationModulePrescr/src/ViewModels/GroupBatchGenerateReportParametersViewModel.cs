/*
 * Lets the user choose a report type for a group batch job and edit that type's settings through
 * one of five child view models, one per report type that has settings. Choosing a type passes
 * null to every child's setter, refreshes the visibility flags and publishes whether the mandatory
 * information is complete. A child's own mandatory-information event is combined with "a type is
 * chosen" and raised again as this container's event. SetGroupBatchGenerateReportParametersData
 * loads a saved job into the matching child and locks the type. GroupGetGenerateReportParameters
 * reads the active child back into a batch data contract. Navigation entry points throw.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using Infrastructure.Common.Exception;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;
using Infrastructure.WPF.ViewModelService;
using Microsoft.Practices.Prism.Regions;
using Pharmacy.DataContract.Group;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Event.Groups;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.ViewModelService.Converter;
using Pharmacy.Presentation.ViewModelService.Navigation;
using NavigationResult = Pharmacy.Presentation.ViewModelService.Navigation.NavigationResult;
using Pharmacy.Presentation.Converter;
using Pharmacy.Presentation.Helpers;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    [TypeConverter(typeof(ViewModelConverter<GroupBatchGenerateReportParametersViewModel, IGroupBatchGenerateReportParametersViewModel>))]
    public class GroupBatchGenerateReportParametersViewModel : ContainerViewModel, IGroupBatchGenerateReportParametersViewModel
    {
        #region Properties & Fields - Non-Public

        /// <summary>
        /// Holds the factory-made Lazy for the receipt advanced options child. The instance is
        /// built on the first read of the property below.
        /// </summary>
        private readonly Lazy<IGroupBatchReceiptAdvancedOptionsParametersViewModel> _groupBatchReceiptAdvancedOptionsParametersViewModel;

        /// <summary>
        /// Child for ReportType.ReceiptAdvancedOptions. IsValueCreated is tested before Value is
        /// touched, so the subscription to the child's mandatory-information event is made on the
        /// first read only and later reads return the same instance.
        /// </summary>
        public IGroupBatchReceiptAdvancedOptionsParametersViewModel GroupBatchReceiptAdvancedOptionsParametersViewModel
        {
            get
            {
                if (!_groupBatchReceiptAdvancedOptionsParametersViewModel.IsValueCreated)
                {
                    // Register all pub/sub events between container view model child and parent
                    Subscribe<GroupBatchReceiptAdvancedOptionsParametersViewModelEvent.PublishMandatoryInformationChanged>(_groupBatchReceiptAdvancedOptionsParametersViewModel.Value, PublishMandatoryInformationChanged);
                }
                return _groupBatchReceiptAdvancedOptionsParametersViewModel.Value;
            }
        }

        /// <summary>
        /// Holds the Lazy for the delivery form child.
        /// </summary>
        private readonly Lazy<IGroupBatchDeliveryReceiptParametersViewModel> _groupBatchDeliveryReceiptParametersViewModel;

        /// <summary>
        /// Child for ReportType.DeliveryForm. It subscribes on first read in the same way, and its
        /// event is routed to the matching PublishMandatoryInformationChanged overload.
        /// </summary>
        public IGroupBatchDeliveryReceiptParametersViewModel GroupBatchDeliveryReceiptParametersViewModel
        {
            get
            {
                if (!_groupBatchDeliveryReceiptParametersViewModel.IsValueCreated)
                {
                    // Register all pub/sub events between container view model child and parent
                    Subscribe<GroupBatchDeliveryReceiptParametersViewModelEvent.PublishMandatoryInformationChanged>(_groupBatchDeliveryReceiptParametersViewModel.Value, PublishMandatoryInformationChanged);
                }
                return _groupBatchDeliveryReceiptParametersViewModel.Value;
            }
        }

        /// <summary>
        /// Holds the Lazy for the medication administration record child.
        /// </summary>
        private readonly Lazy<IGroupBatchMedicationAdministrationRecordParametersViewModel> _groupBatchMedicationAdministrationRecordParametersViewModel;

        /// <summary>
        /// Child for ReportType.MedicationAdministrationRecord. The subscription is made once, when
        /// the child is first created.
        /// </summary>
        public IGroupBatchMedicationAdministrationRecordParametersViewModel GroupBatchMedicationAdministrationRecordParametersViewModel
        {
            get
            {
                if (!_groupBatchMedicationAdministrationRecordParametersViewModel.IsValueCreated)
                {
                    // Register all pub/sub events between container view model child and parent
                    Subscribe<GroupBatchMedicationAdministrationRecordParametersViewModelEvent.PublishMandatoryInformationChanged>(_groupBatchMedicationAdministrationRecordParametersViewModel.Value, PublishMandatoryInformationChanged);
                }
                return _groupBatchMedicationAdministrationRecordParametersViewModel.Value;
            }
        }

        /// <summary>
        /// Holds the Lazy for the compliance pack preparation child.
        /// </summary>
        private readonly Lazy<IGroupBatchCompliancePackPreparationParametersViewModel> _groupBatchCompliancePackPreparationParametersViewModel;

        /// <summary>
        /// Child for ReportType.CompliancePackPreparation. The subscription is made once, when the
        /// child is first created.
        /// </summary>
        public IGroupBatchCompliancePackPreparationParametersViewModel GroupBatchCompliancePackPreparationParametersViewModel
        {
            get
            {
                if (!_groupBatchCompliancePackPreparationParametersViewModel.IsValueCreated)
                {
                    // Register all pub/sub events between container view model child and parent
                    Subscribe<GroupBatchCompliancePackPreparationParametersViewModelEvent.PublishMandatoryInformationChanged>(_groupBatchCompliancePackPreparationParametersViewModel.Value, PublishMandatoryInformationChanged);
                }
                return _groupBatchCompliancePackPreparationParametersViewModel.Value;
            }
        }

        /// <summary>
        /// Holds the Lazy for the detailed Rx list child.
        /// </summary>
        private readonly Lazy<IGroupBatchDetailedRxListParametersViewModel> _groupBatchDetailedRxListParametersViewModel;

        /// <summary>
        /// Child for ReportType.DetailedRxList. The subscription is made once, when the child is
        /// first created.
        /// </summary>
        public IGroupBatchDetailedRxListParametersViewModel GroupBatchDetailedRxListParametersViewModel
        {
            get
            {
                if (!_groupBatchDetailedRxListParametersViewModel.IsValueCreated)
                {
                    // Register all pub/sub events between container view model child and parent
                    Subscribe<GroupBatchDetailedRxListParametersViewModelEvent.PublishMandatoryInformationChanged>(_groupBatchDetailedRxListParametersViewModel.Value, PublishMandatoryInformationChanged);
                }
                return _groupBatchDetailedRxListParametersViewModel.Value;
            }
        }

        /// <summary>
        /// Cache behind ReportTypeList. It stays null until the first read of that property, then
        /// holds the filtered list for the life of the instance.
        /// </summary>
        private ObservableConcurrentCollection<EnumViewModel<ReportType>> _reportTypeList;


        /// <summary>
        /// The chosen report type. Null means nothing is chosen, which makes
        /// IsAllMandatoryInfoFilledOut false and every IsSelectedReport flag false.
        /// </summary>
        private ReportType? _selectedReportType;

        /// <summary>
        /// Set to true when Load receives a saved job; it hides the type selector through
        /// IsReportTypeSelectionVisible.
        /// </summary>
        private bool _isModification;

        #endregion

        #region Constructors

        /// <summary>
        /// The type's own name is passed to the container base.
        /// </summary>
        public GroupBatchGenerateReportParametersViewModel()
            : base(typeof(GroupBatchGenerateReportParametersViewModel).Name)
        {
            // These calls only hand back Lazy wrappers. The children themselves are created by the
            // SetDefaultValues call below.
            _groupBatchReceiptAdvancedOptionsParametersViewModel = GetViewModelFactory<IGroupBatchReceiptAdvancedOptionsParametersViewModel>(true);
            _groupBatchDeliveryReceiptParametersViewModel = GetViewModelFactory<IGroupBatchDeliveryReceiptParametersViewModel>(true);
            _groupBatchMedicationAdministrationRecordParametersViewModel = GetViewModelFactory<IGroupBatchMedicationAdministrationRecordParametersViewModel>(true);
            _groupBatchCompliancePackPreparationParametersViewModel = GetViewModelFactory<IGroupBatchCompliancePackPreparationParametersViewModel>(true);
            _groupBatchDetailedRxListParametersViewModel = GetViewModelFactory<IGroupBatchDetailedRxListParametersViewModel>(true);

            // The SelectedReportType setter calls ShowReportParameters, which reads all five child
            // properties. So this call already creates and subscribes every child. Because no type
            // is chosen, it also publishes a mandatory-information event with false.
            SetDefaultValues();
        }

        #endregion

        #region Methods - Setter/Constructors

        /// <summary>
        /// Resets to "new job, nothing chosen". Both setters raise PropertyChanged, and setting the
        /// type also clears the children through ShowReportParameters. Load's default case reuses
        /// this for saved jobs it has no child for.
        /// </summary>
        private void SetDefaultValues()
        {
            IsModification = false;
            SelectedReportType = null;
        }

        #endregion

        #region Properties & Fields - Public

        public ObservableConcurrentCollection<EnumViewModel<ReportType>> ReportTypeList
        {
            get
            {
                // The province is checked only when the list is first built. A later change of
                // ActiveProvince does not rebuild it; OnLanguageChange only refreshes the texts of
                // the existing items.
                if (_reportTypeList == null)
                {
                    // Activity statement is always excluded; ON and NL also exclude receipts, delivery forms and multi-use documentation.
                    if (ViewModelFactory.ApplicationContext.ActiveProvince.IsOntario() || ViewModelFactory.ApplicationContext.ActiveProvince.IsNewfoundlandAndLabrador())
                        _reportTypeList = new ObservableConcurrentCollection<EnumViewModel<ReportType>>(EnumViewModel<ReportType>.GetItems(new ReportTypeConverter(), null).Where(rt => rt.Value != ReportType.ActivityStatement && rt.Value != ReportType.ReceiptAdvancedOptions && rt.Value != ReportType.MultiUseDocumentation && rt.Value != ReportType.DeliveryForm));
                    else
                        _reportTypeList = new ObservableConcurrentCollection<EnumViewModel<ReportType>>(EnumViewModel<ReportType>.GetItems(new ReportTypeConverter(), null).Where(rt => rt.Value != ReportType.ActivityStatement));
                }

                return _reportTypeList;
            }
        }

        /// <summary>
        /// The report type the user picks from ReportTypeList.
        /// </summary>
        public ReportType? SelectedReportType
        {
            get { return _selectedReportType; }
            set
            {
                // There is no equality check, so assigning the same value again still clears the
                // children and republishes. For example, choosing DetailedRxList publishes true
                // only if that child's own check also returns true.
                _selectedReportType = value;
                RaisePropertyChanged(() => SelectedReportType);
                ShowReportParameters();
            }
        }

        /// <summary>
        /// Read-only text shown in place of the selector when a saved job is edited.
        /// </summary>
        public string ReportTypeText
        {
            get
            {
                // GetLocalizedText is called on the nullable value. The null case is handled
                // before the call and yields an empty string.
                return SelectedReportType == null ? string.Empty : SelectedReportType.GetLocalizedText();
            }
        }

        /// <summary>
        /// Comparing the nullable type with a constant gives false for null. So with no type
        /// chosen, or with MultiUseDocumentation or TherapeuticDrugMonitoring chosen, all five
        /// flags are false and no child's settings are selected.
        /// </summary>
        public bool IsSelectedReportReceiptAdvancedOptions
        {
            get { return SelectedReportType == ReportType.ReceiptAdvancedOptions; }
        }

        public bool IsSelectedReportDeliveryReceipt
        {
            get { return SelectedReportType == ReportType.DeliveryForm; }
        }

        public bool IsSelectedReportMedicationAdministrationRecord
        {
            get { return SelectedReportType == ReportType.MedicationAdministrationRecord; }
        }

        public bool IsSelectedReportCompliancePackPreparation
        {
            get { return SelectedReportType == ReportType.CompliancePackPreparation; }
        }

        public bool IsSelectedReportDetailedRxList
        {
            get { return SelectedReportType == ReportType.DetailedRxList; }
        }

        /// <summary>
        /// True when a saved job is being edited.
        /// </summary>
        public bool IsModification
        {
            get { return _isModification; }
            set
            {
                _isModification = value;
                RaisePropertyChanged(() => IsModification);
                // IsReportTypeSelectionVisible is derived from this value, so its change is
                // announced here as well.
                RaisePropertyChanged(() => IsReportTypeSelectionVisible);
            }
        }

        /// <summary>
        /// A saved job keeps its report type: the list is offered only for a new one, the type's text otherwise.
        /// </summary>
        public bool IsReportTypeSelectionVisible
        {
            get { return !IsModification; }
        }

        /// <summary>
        /// Applies only when the contract is non-null and flagged as a modification; otherwise
        /// nothing in this view model changes.
        /// </summary>
        private void Load(DisplayBatchGenerateReportParamDataContract parameters)
        {
            if (parameters != null && parameters.IsModification)
            {
                IsModification = true;
                // The field is written directly to bypass the setter. ShowReportParameters would
                // pass null to every child and republish, so the notifications it would have
                // raised are made by hand just below.
                _selectedReportType = parameters.ReportType;
                RaisePropertyChanged(() => ReportTypeText);
                RaisePropertyChanged(() => IsSelectedReportReceiptAdvancedOptions);
                RaisePropertyChanged(() => IsSelectedReportDeliveryReceipt);
                RaisePropertyChanged(() => IsSelectedReportMedicationAdministrationRecord);
                RaisePropertyChanged(() => IsSelectedReportCompliancePackPreparation);
                RaisePropertyChanged(() => IsSelectedReportDetailedRxList);
                // Each case fills a child only when the contract is the matching derived type. A
                // mismatched contract leaves that child untouched while the type stays set.
                switch (SelectedReportType)
                {
                    case ReportType.ReceiptAdvancedOptions:
                        if (parameters is DisplayBatchReceiptAdvancedOptionsParamDataContract parametersReceiptAdvancedOptions)
                        {
                            // Every saved receipt option is copied one to one into the child's
                            // contract, marked as a modification.
                            var val = new PrintReceiptAdvancedOptionParametersDataContract
                            {
                                IsModification = true,
                                StartDate = parametersReceiptAdvancedOptions.StartDate,
                                EndDate = parametersReceiptAdvancedOptions.EndDate, 
                                PrintFormat = parametersReceiptAdvancedOptions.PrintFormat,
                                WithOtc = parametersReceiptAdvancedOptions.WithOtc,
                                Summary = parametersReceiptAdvancedOptions.Summary,
                                IncludeRxFullyCoveredByInsurance = parametersReceiptAdvancedOptions.IncludeRxFullyCoveredByInsurance,
                                IncludeRxCoveredByPaperClaim = parametersReceiptAdvancedOptions.IncludeRxCoveredByPaperClaim,
                                IncludeClinicalServices = parametersReceiptAdvancedOptions.IncludeClinicalServices,
                                IncludeAdministrativeServices = parametersReceiptAdvancedOptions.IncludeAdministrativeServices,
                                PrintProductDetails = parametersReceiptAdvancedOptions.PrintProductDetails,
                                CustomMessage = parametersReceiptAdvancedOptions.CustomMessage,
                                NumberOfCopies = parametersReceiptAdvancedOptions.NumberOfCopies
                            };
                            GroupBatchReceiptAdvancedOptionsParametersViewModel.SetGroupBatchReceiptAdvancedOptionsParametersData(val);
                        }
                        break;
                    case ReportType.DeliveryForm:
                        if (parameters is DisplayBatchDeliveryFormParamDataContract parametersDeliveryForm)
                        {
                            var val = new DeliveryFormParametersDataContract
                            {
                                IsModification = true,
                                PrintingReceiptDeliveryParam = new Pharmacy.DataContract.Printing.PrintingDeliveryFormParamDataContract(parametersDeliveryForm.IsThermalReceiptFormat ? Infrastructure.DataContract.CDM.Enum.PrintingTemplateType.NONRXRECEIPTTHERMAL : Infrastructure.DataContract.CDM.Enum.PrintingTemplateType.BATCHDELIVERYFORM) 
                                { 
                                    StartDate = parametersDeliveryForm.StartDate,
                                    EndDate = parametersDeliveryForm.EndDate,
                                    AddressType = parametersDeliveryForm.AddressType,
                                    ExcludeReceiptTotal = parametersDeliveryForm.ExcludeTotal,
                                    NumberOfCopies = parametersDeliveryForm.NumberOfCopies
                                }
                            };
                            GroupBatchDeliveryReceiptParametersViewModel.SetGroupBatchDeliveryReceiptParametersData(val);
                        }
                        break;
                    case ReportType.MedicationAdministrationRecord:
                        if (parameters is DisplayBatchMedicationAdministrationRecordParamDataContract parametersMedicationAdministrationRecord)
                        {
                            // The saved printing parameter object is passed on as is, together
                            // with the deferred-Rx flag.
                            var val = new MedicationAdministrationRecordParametersDataContract
                            {
                                IsModification = true,
                                PrintingMedicationAdministrationRecordParam = parametersMedicationAdministrationRecord.PrintingMedicationAdministrationRecordParam,
                                IncludeDeferredRx = parametersMedicationAdministrationRecord.IncludeDeferredRx
                            };
                            GroupBatchMedicationAdministrationRecordParametersViewModel.SetGroupBatchMedicationAdministrationRecordParametersData(val);
                        }
                        break;
                    case ReportType.CompliancePackPreparation:
                        if (parameters is DisplayBatchCompliancePackPreparationParamDataContract parametersCompliancePackPreparation)
                        {
                            // The saved compliance pack parameter object is passed on as is,
                            // together with the deferred-Rx flag.
                            var val = new CompliancePackPreparationParametersDataContract
                            {
                                IsModification = true,
                                PrintCompliancePackParam = parametersCompliancePackPreparation.PrintCompliancePackParam,
                                IncludeDeferredRx = parametersCompliancePackPreparation.IncludeDeferredRx
                            };
                            GroupBatchCompliancePackPreparationParametersViewModel.SetGroupBatchCompliancePackPreparationParametersData(val);
                        }
                        break;
                    case ReportType.DetailedRxList:
                        if (parameters is DisplayBatchDetailedRxListParamDataContract parametersDetailedRxList)
                        {
                            // The saved prescription list parameter object is passed on as is.
                            var val = new DetailedRxListParametersDataContract
                            {
                                IsModification = true,
                                PrintPrescriptionListParam = parametersDetailedRxList.PrintPrescriptionListParam
                            };
                            GroupBatchDetailedRxListParametersViewModel.SetGroupBatchDetailedRxListParametersData(val);
                        }
                        break;
                    // Any other type, including MultiUseDocumentation, TherapeuticDrugMonitoring
                    // or null, goes through SetDefaultValues. That clears IsModification and the
                    // selection through their setters, so the type selector is shown again with
                    // nothing chosen.
                    default:
                        {
                            SetDefaultValues();
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Entry point for loading a saved job or starting a new one.
        /// </summary>
        public void SetGroupBatchGenerateReportParametersData(DisplayBatchGenerateReportParamDataContract dataContract)
        {
            // Dirty flags are cleared and Load runs while Active is false and Loading is true.
            // Both flags are restored afterwards, in the reverse state.
            Active = false;
            Loading = true;
            ClearDirtyFlags();

            Load(dataContract);

            Active = true;
            Loading = false;
        }

        /// <summary>
        /// Both checks must pass. For example, if no type is chosen the result is false before any
        /// child is asked.
        /// </summary>
        public bool GetIsAllMandatoryInfoFilledOut()
        {
            return IsAllMandatoryInfoFilledOut && CheckIsAllMandatoryInfoFilledOut();
        }

        /// <summary>
        /// Sets this container's flag and forwards the same value to all five children, whichever
        /// type is chosen.
        /// </summary>
        public void RefreshGroupRaisePropertyChangedIsRequiredFieldVisible(bool isRequiredFieldVisible)
        {
            IsRequiredFieldVisible = isRequiredFieldVisible;

            GroupBatchReceiptAdvancedOptionsParametersViewModel.RefreshGroupRaisePropertyChangedIsRequiredFieldVisible(isRequiredFieldVisible);
            GroupBatchDeliveryReceiptParametersViewModel.RefreshGroupRaisePropertyChangedIsRequiredFieldVisible(isRequiredFieldVisible);
            GroupBatchMedicationAdministrationRecordParametersViewModel.RefreshGroupRaisePropertyChangedIsRequiredFieldVisible(isRequiredFieldVisible);
            GroupBatchCompliancePackPreparationParametersViewModel.RefreshGroupRaisePropertyChangedIsRequiredFieldVisible(isRequiredFieldVisible);
            GroupBatchDetailedRxListParametersViewModel.RefreshGroupRaisePropertyChangedIsRequiredFieldVisible(isRequiredFieldVisible);
        }

        /// <summary>
        /// Returns success with a batch contract for the chosen type, or (false, null). It returns
        /// (false, null) when no type is chosen, when the chosen type has no case, or when the
        /// child returns null.
        /// </summary>
        public NavigationResult GroupGetGenerateReportParameters()
        {
            switch (SelectedReportType)
            {
                case ReportType.ReceiptAdvancedOptions:
                    // A null result from the child ends in the failure result at the end of the
                    // method.
                    var receiptAdvancedOptionsParameters = GroupBatchReceiptAdvancedOptionsParametersViewModel.RefreshGroupGetReceiptAdvancedOptionsParameters();
                    if (receiptAdvancedOptionsParameters != null)
                    {
                        return new NavigationResult(true, new DisplayBatchReceiptAdvancedOptionsParamDataContract
                        {
                            ReportType = ReportType.ReceiptAdvancedOptions,
                            StartDate = receiptAdvancedOptionsParameters.StartDate,
                            EndDate = receiptAdvancedOptionsParameters.EndDate,
                            PrintFormat = receiptAdvancedOptionsParameters.PrintFormat,
                            WithOtc = receiptAdvancedOptionsParameters.WithOtc,
                            Summary = receiptAdvancedOptionsParameters.Summary,
                            IncludeRxFullyCoveredByInsurance = receiptAdvancedOptionsParameters.IncludeRxFullyCoveredByInsurance,
                            IncludeRxCoveredByPaperClaim = receiptAdvancedOptionsParameters.IncludeRxCoveredByPaperClaim,
                            IncludeClinicalServices = receiptAdvancedOptionsParameters.IncludeClinicalServices,
                            IncludeAdministrativeServices = receiptAdvancedOptionsParameters.IncludeAdministrativeServices,
                            PrintProductDetails = receiptAdvancedOptionsParameters.PrintProductDetails,
                            CustomMessage = receiptAdvancedOptionsParameters.CustomMessage,
                            NumberOfCopies = receiptAdvancedOptionsParameters.NumberOfCopies
                        });
                    }
                    break;

                case ReportType.DeliveryForm:
                    // The delivery child is read through GetDeliveryFormParametersDataContract
                    // rather than a RefreshGroupGet method. Its nested printing parameter supplies
                    // every field below.
                    var deliveryReceiptParameters = GroupBatchDeliveryReceiptParametersViewModel.GetDeliveryFormParametersDataContract();
                    if (deliveryReceiptParameters != null)
                    {
                        return new NavigationResult(true, new DisplayBatchDeliveryFormParamDataContract
                        {
                            ReportType = ReportType.DeliveryForm,
                            StartDate = deliveryReceiptParameters.PrintingReceiptDeliveryParam.StartDate,
                            EndDate = deliveryReceiptParameters.PrintingReceiptDeliveryParam.EndDate,
                            IsThermalReceiptFormat = deliveryReceiptParameters.PrintingReceiptDeliveryParam.TemplateType == Infrastructure.DataContract.CDM.Enum.PrintingTemplateType.NONRXRECEIPTTHERMAL,
                            AddressType = deliveryReceiptParameters.PrintingReceiptDeliveryParam.AddressType, 
                            ExcludeTotal = deliveryReceiptParameters.PrintingReceiptDeliveryParam.ExcludeReceiptTotal,
                            NumberOfCopies = deliveryReceiptParameters.PrintingReceiptDeliveryParam.NumberOfCopies
                        });
                    }
                    break;

                case ReportType.MedicationAdministrationRecord:
                    var medicationAdministrationRecordParameters = GroupBatchMedicationAdministrationRecordParametersViewModel.RefreshGroupGetMedicationAdministrationRecordParameters();
                    if (medicationAdministrationRecordParameters != null)
                    {
                        // StartDate is copied to the top level as well as being kept inside the
                        // nested printing parameter.
                        return new NavigationResult(true, new DisplayBatchMedicationAdministrationRecordParamDataContract
                        {
                            ReportType = ReportType.MedicationAdministrationRecord,
                            StartDate = medicationAdministrationRecordParameters.PrintingMedicationAdministrationRecordParam.StartDate,
                            PrintingMedicationAdministrationRecordParam = medicationAdministrationRecordParameters.PrintingMedicationAdministrationRecordParam,
                            IncludeDeferredRx = medicationAdministrationRecordParameters.IncludeDeferredRx
                        });
                    }
                    break;

                case ReportType.CompliancePackPreparation:
                    var compliancePackPreparationRecordParameters = GroupBatchCompliancePackPreparationParametersViewModel.RefreshGroupGetCompliancePackPreparationParameters();
                    if (compliancePackPreparationRecordParameters != null)
                    {
                        // As above, the start date is taken from the nested compliance pack
                        // parameter and also stored on the contract.
                        return new NavigationResult(true, new DisplayBatchCompliancePackPreparationParamDataContract
                        {
                            ReportType = ReportType.CompliancePackPreparation,
                            StartDate = compliancePackPreparationRecordParameters.PrintCompliancePackParam.StartDate,
                            PrintCompliancePackParam = compliancePackPreparationRecordParameters.PrintCompliancePackParam,
                            IncludeDeferredRx = compliancePackPreparationRecordParameters.IncludeDeferredRx
                        });
                    }
                    break;

                case ReportType.DetailedRxList:
                    var detailedRxListParameters = GroupBatchDetailedRxListParametersViewModel.RefreshGroupGetDetailedRxListParameters();
                    if (detailedRxListParameters != null)
                    {
                        // The start date comes from the nested prescription list parameter.
                        return new NavigationResult(true, new DisplayBatchDetailedRxListParamDataContract
                        {
                            ReportType = ReportType.DetailedRxList,
                            StartDate = detailedRxListParameters.PrintPrescriptionListParam.StartDate,
                            PrintPrescriptionListParam = detailedRxListParameters.PrintPrescriptionListParam
                        });
                    }
                    break;

                // These two types have no child, so the contract carries only the report type and
                // success is always returned.
                case ReportType.MultiUseDocumentation:
                case ReportType.TherapeuticDrugMonitoring:
                    return new NavigationResult(true, new DisplayBatchGenerateReportParamDataContract
                    {
                        ReportType = SelectedReportType
                    });
            }
            return new NavigationResult(false, null);
        }


        #endregion

        /// <summary>
        /// Asks the child for the chosen type. MultiUseDocumentation is always complete.
        /// TherapeuticDrugMonitoring depends only on the current user's role access. Null or any
        /// other type gives false.
        /// </summary>
        protected bool CheckIsAllMandatoryInfoFilledOut()
        {
            switch (SelectedReportType)
            {
                case ReportType.ReceiptAdvancedOptions:
                    return GroupBatchReceiptAdvancedOptionsParametersViewModel.GetIsAllMandatoryInfoFilledOut();
                case ReportType.DeliveryForm:
                    return GroupBatchDeliveryReceiptParametersViewModel.GetIsAllMandatoryInfoFilledOut();
                case ReportType.MedicationAdministrationRecord:
                    return GroupBatchMedicationAdministrationRecordParametersViewModel.GetIsAllMandatoryInfoFilledOut();
                case ReportType.CompliancePackPreparation:
                    return GroupBatchCompliancePackPreparationParametersViewModel.GetIsAllMandatoryInfoFilledOut();
                case ReportType.DetailedRxList:
                    return GroupBatchDetailedRxListParametersViewModel.GetIsAllMandatoryInfoFilledOut();
                case ReportType.MultiUseDocumentation:
                    return true;
                case ReportType.TherapeuticDrugMonitoring:
                    return ViewModelFactory.UserContextManager.HasCurrentUserRoleAccess(RoleAccessReport.ZeroestimateWithOptionalEligibility);
            }
            return false;
        }

        #region Methods - Publish / Subscribe

        /// <summary>
        /// A child's completion is reported up only when a type is also chosen. For example, a
        /// child raising true while SelectedReportType is null publishes false. The handler does
        /// not check which child is selected.
        /// </summary>
        protected void PublishMandatoryInformationChanged(GroupBatchReceiptAdvancedOptionsParametersViewModelEvent.PublishMandatoryInformationChanged e)
        {
            PublishMandatoryInformationChanged(IsAllMandatoryInfoFilledOut && e.Argument);
        }

        protected void PublishMandatoryInformationChanged(GroupBatchDeliveryReceiptParametersViewModelEvent.PublishMandatoryInformationChanged e)
        {
            PublishMandatoryInformationChanged(IsAllMandatoryInfoFilledOut && e.Argument);
        }

        protected void PublishMandatoryInformationChanged(GroupBatchMedicationAdministrationRecordParametersViewModelEvent.PublishMandatoryInformationChanged e)
        {
            PublishMandatoryInformationChanged(IsAllMandatoryInfoFilledOut && e.Argument);
        }

        protected void PublishMandatoryInformationChanged(GroupBatchCompliancePackPreparationParametersViewModelEvent.PublishMandatoryInformationChanged e)
        {
            PublishMandatoryInformationChanged(IsAllMandatoryInfoFilledOut && e.Argument);
        }

        protected void PublishMandatoryInformationChanged(GroupBatchDetailedRxListParametersViewModelEvent.PublishMandatoryInformationChanged e)
        {
            PublishMandatoryInformationChanged(IsAllMandatoryInfoFilledOut && e.Argument);
        }

        /// <summary>
        /// Raises the container's event with this view model as its source. All the overloads above
        /// and ShowReportParameters end here.
        /// </summary>
        protected void PublishMandatoryInformationChanged(bool isAllMandatoryInfoFilledOut)
        {
            Raise(new GroupBatchGenerateReportParametersViewModelEvent.PublishMandatoryInformationChanged(this, isAllMandatoryInfoFilledOut));
        }

        #endregion
        #region Properties - Mandatory Information

        /// <summary>
        /// Only the choice of a type is checked here; the child's fields are checked through
        /// CheckIsAllMandatoryInfoFilledOut.
        /// </summary>
        protected bool IsAllMandatoryInfoFilledOut
        {
            get
            {
                return SelectedReportType != null;
            }
        }

        #endregion

        /// <summary>
        /// Hides the base property so that setting it also raises PropertyChanged under this name.
        /// </summary>
        public new bool IsRequiredFieldVisible
        {
            get
            {
                return base.IsRequiredFieldVisible;
            }
            set
            {
                base.IsRequiredFieldVisible = value;
                RaisePropertyChanged(() => IsRequiredFieldVisible);
            }
        }

        /// <summary>
        /// Called after every change of the selected type. It passes null to each child, updates
        /// the five visibility flags and republishes the full mandatory-information state.
        /// </summary>
        private void ShowReportParameters()
        {
            GroupBatchReceiptAdvancedOptionsParametersViewModel.SetGroupBatchReceiptAdvancedOptionsParametersData(null);
            GroupBatchDeliveryReceiptParametersViewModel.SetGroupBatchDeliveryReceiptParametersData(null);
            GroupBatchMedicationAdministrationRecordParametersViewModel.SetGroupBatchMedicationAdministrationRecordParametersData(null);
            GroupBatchCompliancePackPreparationParametersViewModel.SetGroupBatchCompliancePackPreparationParametersData(null);
            GroupBatchDetailedRxListParametersViewModel.SetGroupBatchDetailedRxListParametersData(null);
            RaisePropertyChanged(() => IsSelectedReportReceiptAdvancedOptions);
            RaisePropertyChanged(() => IsSelectedReportDeliveryReceipt);
            RaisePropertyChanged(() => IsSelectedReportMedicationAdministrationRecord);
            RaisePropertyChanged(() => IsSelectedReportCompliancePackPreparation);
            RaisePropertyChanged(() => IsSelectedReportDetailedRxList);
            // Publishes the same result that GetIsAllMandatoryInfoFilledOut would return at this
            // moment.
            PublishMandatoryInformationChanged(IsAllMandatoryInfoFilledOut && CheckIsAllMandatoryInfoFilledOut());
            
        }

        public override void OnLanguageChange(CultureInfo culture)
        {
            base.OnLanguageChange(culture);
            // Reading ReportTypeList builds the list if needed, then its item texts are refreshed
            // for the new culture.
            EnumViewModel<ReportType>.RefreshLocalization(ReportTypeList);
        }
        #region Methods - INavigationAware

        /// <summary>
        /// Every navigation request type throws RequestNavigateDeprecatedException, whatever the
        /// parameters.
        /// </summary>
        protected override bool IsNavigationTarget(NavigationRequestType requestType, Pharmacy.Presentation.ViewportManager.ViewParameterCollection parameterCollection)
        {
            throw new RequestNavigateDeprecatedException(this.GetType(), requestType.ToString());
        }

        /// <summary>
        /// Throws for every request type, as IsNavigationTarget does, so no navigation result is
        /// ever returned.
        /// </summary>
        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, Pharmacy.Presentation.ViewportManager.ViewParameterCollection parameterCollection)
        {
            throw new RequestNavigateDeprecatedException(this.GetType(), requestType.ToString());
        }

        #endregion
    }
}
