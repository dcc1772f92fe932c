/*
 * Plain parameter objects that callers fill in and hand to workflow code. They cover opening a
 * consultation for a group, a patient file or a set of scheduled transactions, creating a patient
 * file, and looking up a workflow. The three consultation types share the MustIgnoreViewSwitching
 * flag through ConsultationFileParameter. StartConsultationPatientFileDataContract bundles a
 * patient unique id with a ConsultationPatientFileParameter, prescription-creation options and
 * additional parameters. FindWorkflowPrescriptionParameters fixes FindWorkflowParameters to the
 * prescription module, and WorkflowType here refers to the Infrastructure data-contract type
 * through the using alias.
 */
using System;
using System.Collections.Generic;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client.Interface;
using Pharmacy.DataContract;
using Pharmacy.DataContract.Group;
using Pharmacy.DataContract.Message.Workflow;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Search;
using Pharmacy.DataContract.Transaction;
using Pharmacy.DataContract.Transaction.Enum;
using Pharmacy.DataContract.Workflow;

using WorkflowType = Infrastructure.DataContract.Workflow.WorkflowType;


namespace Pharmacy.Presentation.Workflow
{
    public class ConsultationFileParameter
    {
        /// <summary>
        /// Inherited by every consultation parameter type; false unless set.
        /// </summary>
        public bool MustIgnoreViewSwitching { get; set; }
    }

    public class ConsultationGroupFileParameter : ConsultationFileParameter
    {
        /// <summary>
        /// The group is only stored; the constructor does not reject null.
        /// </summary>
        public ConsultationGroupFileParameter(GroupDataContract groupDataContract)
        {
            GroupToLoad = groupDataContract;
        }

        public GroupDataContract GroupToLoad { get; set; }

        /// <summary>
        /// The constructor does not set this, so it stays false until assigned.
        /// </summary>
        public bool IgnoreSlaveWorkflows { get; set; }
    }

    public class StartConsultationPatientFileDataContract
    {
        public Guid PatientUniqueId { get; set; }

        public ConsultationPatientFileParameter PatientFileParameter { get; set; }

        /// <summary>
        /// No list is created here, so this stays null until a caller assigns one.
        /// </summary>
        public List<WorkflowCreatePrescriptionOptionDataContract> CreatePrescriptionOptions { get; set; }

        public PatientAdditionalParametersDataContract PatientAdditionalParameters { get; set; }
    }

    /// <summary>
    /// Mutable set of options for opening a patient file. The constructor fills only the
    /// identifier, a few flags and two callbacks. Every other bool stays false, every Guid stays
    /// Guid.Empty, and the Guid? and list properties stay null until set.
    /// </summary>
    public class ConsultationPatientFileParameter : ConsultationFileParameter
    {
        #region Properties
        public Guid PatientIdentifier { get; set; }

        public bool ShowPatientFile { get; set; }

        public bool ShowPrescription { get; set; }

        public bool ShowProfessionalService { get; set; }

        public bool ShowCarePlanNote { get; set; }

        public bool ShowCarePlanNoteGroup { get; set; }

        public bool ShowPreAuthorizedRefills { get; set; }

        public bool ShowPayments { get; set; }

        public KeyIdentifier PrescriptionIdentifier { get; set; }

        /// <summary>
        /// These Guid properties are not nullable, so an unset identifier holds Guid.Empty.
        /// </summary>
        public Guid PrescriptionServiceUniqueId { get; set; }

        public Guid ProfessionalServiceUniqueId { get; set; }

        public Guid CarePlanNoteUniqueId { get; set; }

        /// <summary>
        /// Nullable ids keep an unset value (null) apart from any real Guid, including Guid.Empty.
        /// </summary>
        public Guid? WorkOrderUniqueId { get; set; }

        public Guid? InvoiceUniqueId { get; set; }

        public bool InstantiatedFromAddPatient { get; set; }

        public bool SkipSelectionPrescription { get; set; }

        public bool ForceSelectionPrescription { get; set; }

        public bool CheckPrescriptionService { get; set; }

        public bool PatientUpdateFinished { get; set; }

        public bool ForcePrescriptionReload { get; set; }

        public bool NoSelectionPrescriptionIfNotFound { get; set; }

        public Guid? TransferServiceUniqueId { get; set; }

        public Guid? TransferInUniqueId { get; set; }

        public bool IsPatientNotFoundOnDis { get; set; }

        public bool ClearPatientBeforeConsultation { get; set; }

        public TransferFromOtherPharmacyDataContract TransferFromOtherPharmacy { get; set; }

        public PatientSearchResultDataContract SelectedPatient { get; set; }

        /// <summary>
        /// Use when a specific patient must be loaded (for reporting), otherwise null.
        /// </summary>
        public PatientDataContract ConsultationPatient { get; set; }

        /// <summary>
        /// Used to ask to a specific module to create master workflow after a click on a button
        /// </summary>
        public Action<CreateMasterWorkflowCallbackResult> CreateMasterWorkflowCallback { get; set; }

        /// <summary>
        /// Called when a Slave Workflow is going to be created for a patient's Master Workflow.
        /// </summary>
        public Action<IWorkflowDataContext> SlaveWorkflowToCreateForMasterCallback { get; set; }

        /// <summary>
        /// Called if load patient fails with this parameters.
        /// </summary>
        public Action<Exception, IWorkflowDataContext> ExceptionCallback { get; set; }

        public bool NoPatientSelection { get; set; }

        public int? PatientTabIndex { get; set; }

        public bool IsOnApplyFilter { get; set; }

        public bool ForceReloadTransfers { get; set; }

        public bool AutoSelectPatientPortalQuickRxSelection { get; set; }

        /// <summary>
        /// The constructor does not create this list; it is null until a caller assigns one.
        /// </summary>
        public List<Guid> PrescriptionIdentifierCustomCheckedCollection { get; set; }

        public bool IsSpyingMode { get; set; }

        public ConsultPatientAdditionalParametersDataContract AdditionalParameters { get; set; }
        #endregion

        #region Constructor
        /// <summary>
        /// Only uniqueId is required. ShowPatientFile defaults to true, the other flags default to
        /// false and both callbacks default to null. SlaveWorkflowToCreateForMasterCallback has no
        /// constructor parameter and can only be set through its property.
        /// </summary>
        public ConsultationPatientFileParameter(Guid uniqueId
                                        , bool showPatientFile = true
                                        , bool instantiatedFromAddPatient = false
                                        , bool isPatientNotFoundOnDis = false
                                        , TransferFromOtherPharmacyDataContract transferFromOtherPharmacy = null
                                        , Action<CreateMasterWorkflowCallbackResult> createMasterWorkflowCallback = null
                                        , Action<Exception, IWorkflowDataContext> exceptionCallback = null)
        {
            PatientIdentifier = uniqueId;
            ShowPatientFile = showPatientFile;
            InstantiatedFromAddPatient = instantiatedFromAddPatient;
            IsPatientNotFoundOnDis = isPatientNotFoundOnDis;
            TransferFromOtherPharmacy = transferFromOtherPharmacy;
            CreateMasterWorkflowCallback = createMasterWorkflowCallback;
            ExceptionCallback = exceptionCallback;
        }
        #endregion
    }

    public class ConsultationTransactionGroupParameter : ConsultationFileParameter
    {
        #region Properties
        /// <summary>
        /// Private setters fix the identifier, workflow type and category after construction, while
        /// Transactions and IsPrintByGroup stay writable.
        /// </summary>
        public Guid TransactionIdentifier { get; private set; }

        public List<ScheduledTransactionSearchResultDataContract> Transactions { get; set; }
        
        public WorkflowType WorkflowType { get; private set; }

        public TransactionCategory TransactionCategory { get; private set; }

        public bool IsPrintByGroup { get; set; }
        #endregion

        #region Constructor
        public ConsultationTransactionGroupParameter(List<ScheduledTransactionSearchResultDataContract> transactions, WorkflowType workflowType, TransactionCategory transactionCategory, bool isPrintByGroup)
        {
            // A new Guid is made for each instance, so two parameters built from the same
            // transactions still get different identifiers.
            TransactionIdentifier = Guid.NewGuid();
            // The caller's list is stored by reference, so later changes to that list show through
            // Transactions.
            Transactions = transactions;
            WorkflowType = workflowType;
            TransactionCategory = transactionCategory;
            IsPrintByGroup = isPrintByGroup;
        }
        #endregion
    }

    public class CreationPatientFileParameter
    {
        #region Constructor
        /// <summary>
        /// Both values are fixed after construction by private setters. The composite contract is
        /// optional and stays null when left out.
        /// </summary>
        public CreationPatientFileParameter(CreatePatientSourceDataContract createPatientSource, WorkflowPatientCompositeDataContract patientCompositeDataContract = null)
        {
            CreatePatientSource = createPatientSource;
            PatientCompositeDataContract = patientCompositeDataContract;
        }
        #endregion

        #region Properties
        public CreatePatientSourceDataContract CreatePatientSource { get; private set; }

        public WorkflowPatientCompositeDataContract PatientCompositeDataContract { get; private set; }
        #endregion
    }

    public class FindWorkflowParameters
    {
        #region Constructor
        /// <summary>
        /// MasterInstanceId is not a constructor argument and stays Guid.Empty until set.
        /// </summary>
        public FindWorkflowParameters(ModuleType searchType)
        {
            SearchType = searchType;
        }
        #endregion

        #region Properties
        /// <summary>
        /// The setter is public, so a module type chosen by a subclass constructor can still be
        /// overwritten.
        /// </summary>
        public ModuleType SearchType { get; set; }

        public Guid MasterInstanceId { get; set; }
        #endregion
    }

    public class FindWorkflowPrescriptionParameters : FindWorkflowParameters
    {
        #region Constructor
        /// <summary>
        /// Leaves MasterInstanceId at Guid.Empty and PrescriptionIdentifier at its default value,
        /// for callers that fill the properties later.
        /// </summary>
        public FindWorkflowPrescriptionParameters()
            : base(ModuleType.Prescription)
        {
        }

        /// <summary>
        /// Sets the master instance and the prescription key; WorkflowType and
        /// PrescriptionServiceUniqueId are left unset.
        /// </summary>
        public FindWorkflowPrescriptionParameters(Guid masterInstanceId, KeyIdentifier prescriptionIdentifier)
            : base(ModuleType.Prescription)
        {
            MasterInstanceId = masterInstanceId;
            PrescriptionIdentifier = prescriptionIdentifier;
        }
        #endregion

        #region Properties
        public KeyIdentifier PrescriptionIdentifier { get; set; }

        /// <summary>
        /// Nullable, so null means no workflow type was given; it can only be assigned through the
        /// property.
        /// </summary>
        public WorkflowType? WorkflowType { get; set; }

        public Guid PrescriptionServiceUniqueId { get; set; }
        #endregion
    }
}
