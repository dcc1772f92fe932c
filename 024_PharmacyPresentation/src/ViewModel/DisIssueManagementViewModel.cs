using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract.DIS;
using Infrastructure.DataContract.Interface;
using Infrastructure.Workflow.Client.Interface.Workflow;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using CommonServiceLocator;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Composite;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.DataHandler;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel.Resources;

namespace Pharmacy.Presentation.ViewModel
{
    /// <summary>
    /// View Model for when managed issues require attention before the prescription or order set can be dispensed/presented/administered
    /// </summary>
    public class DisIssueManagementViewModel : CompositeViewModel
    {
        /// <summary>
        /// The proxy factory is not called while the view model is built; it runs the first time
        /// issues are sent.
        /// </summary>
        private readonly Lazy<IModuleWorkflowProxy> _moduleWorkflowProxy;

        protected IModuleWorkflowProxy ModuleWorkflowProxy
        {
            get
            {
                return _moduleWorkflowProxy.Value;
            }
        }

        private bool _isOpen;
        public readonly DisIssueManagementListDataContract IssueManagement;

        /// <summary>
        /// a collection of the inbound managed issues to resolve/override 
        /// </summary>
        public ObservableConcurrentCollection<DisIssueManagementItemDataModel> IssueManagements { get; set; }

        /// <summary>
        /// patient information 
        /// </summary>
        private PatientDataContract PatientData { get; set; }

        /// <summary>
        /// Gets or sets the CDM data handler.
        /// </summary>
        protected ICdmDataHandler CdmDataHandler { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="DisIssueManagementViewModel" /> class.
        /// </summary>
        public DisIssueManagementViewModel(Func<IModuleWorkflowProxy> moduleWorkflowProxy, ICdmDataHandler cdmDataHandler, DisIssueManagementListDataContract issueManagement)
        {
            // The issue list, the workflow instance id and the fallback patient id all come from
            // this contract, so it is required.
            if (issueManagement == null)
            {
                throw new ArgumentNullException("issueManagement");
            }
            _moduleWorkflowProxy = new Lazy<IModuleWorkflowProxy>(moduleWorkflowProxy);

            CdmDataHandler = cdmDataHandler;
            IssueManagement = issueManagement;
            // This must run before the default view is taken below, because the grouping is
            // attached to the collection instance created here.
            LoadIssueManagementCollection();

            // The active patient is used first. The profile is fetched only when there is no
            // active patient, and the patient stays null when the list has no patient id.
            PatientData = ViewModelFactory.ApplicationContext.ActivePatient ?? GetPatientData();
            PrescriptionData = ViewModelFactory.ApplicationContext.ActivePrescriptionService;

            SendManagedIssuesCommand = new DelegateCommand(SendManagedIssues, CanExecuteSendManagedIssues);
            CancelManagedIssuesCommand = new DelegateCommand(CancelManagedIssues);
            // Item view models publish this event. A refresh event recomputes whether Send is
            // enabled; any other event copies its clipboard issue to every item.
            EventManager.Subscribe<DisIssueManagementItemViewModelEvent>(OnDisIssueManagementItemEvent);
            ICollectionView view = CollectionViewSource.GetDefaultView(IssueManagements);
            // Rows are grouped by IsManaged. If IssueManagements is replaced later, this grouping
            // stays on the old collection's view.
            view.GroupDescriptions.Add(new PropertyGroupDescription("IsManaged"));
            // This is set last, so listeners see the dialog open only after the commands and
            // grouping are ready.
            IsOpen = true;
        }

        protected static IPatientDataHandler PatientDataHandler
        {
            get
            {
                return ServiceLocator.Current.GetInstance<IPatientDataHandler>();
            }
        }

        private PatientDataContract GetPatientData()
        {
            // Returns null instead of throwing, so the patient display properties below must
            // handle a null patient.
            if (IssueManagement == null || !IssueManagement.PatientUniqueId.HasValue)
            {
                return null;
            }

            return PatientDataHandler.GetFullProfile(new Infrastructure.DataContract.DataContractBase { UniqueId = IssueManagement.PatientUniqueId.Value }, false, LoadProfileSection.Demographic);
        }

        /// <summary>
        /// Load Managed Issues from main context to the issue collection 
        /// </summary> 
        protected virtual void LoadIssueManagementCollection()
        {
            // Every item model wraps one contract and shares the same CDM data handler.
            IEnumerable<DisIssueManagementItemDataModel> source
                = IssueManagement.IssueManagementCollection.Select(i => new DisIssueManagementItemDataModel(CdmDataHandler, i));

            IssueManagements = new ObservableConcurrentCollection<DisIssueManagementItemDataModel>(source);
        }

        private void OnDisIssueManagementItemEvent(DisIssueManagementItemViewModelEvent eventViewModelEvent)
        {
            if (eventViewModelEvent.RefreshUpdate)
            {
                SendManagedIssuesCommand.RaiseCanExecuteChanged();
            }
            else
            {
                foreach (var issueManagementItem in IssueManagements)
                {
                    issueManagementItem.ClipBoardMitigatedIssue = eventViewModelEvent.ClipBoardMitigatedIssue;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is open.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is open; otherwise, <c>false</c>.
        /// </value>
        public bool IsOpen
        {
            get
            {
                return _isOpen;
            }

            set
            {
                if (value == _isOpen)
                {
                    return;
                }

                _isOpen = value;
                RaisePropertyChanged(() => IsOpen);
            }
        }

        /// <summary>
        /// Gets the command to send the managed issues.
        /// </summary>
        /// <value>
        /// The send managed issues command.
        /// </value>
        public DelegateCommand SendManagedIssuesCommand { get; private set; }

        /// <summary>
        /// Gets the command to cancel the managed issues.
        /// </summary>
        /// <value>
        /// The cancel managed issues command.
        /// </value>
        public DelegateCommand CancelManagedIssuesCommand { get; private set; }

		/// <summary>
		/// Only active prescription and the print to paper prescription have ability to set this true--> thus false is set for this type of dialog's intial state
		/// </summary>
		public bool IsManagedIssuesPrinted { get; set; }

        /// <summary>
        /// Determines whether this instance can execute [send managed issues].
        /// </summary>
        /// <returns></returns>
        protected virtual bool CanExecuteSendManagedIssues()
        {
            // Send is enabled only when every issue that requires management has been mitigated.
            var managedIssues = IssueManagements.Where(i => i.Issue.ManagementRequired).ToList();
            // With no required issues, All would be true on an empty list. So at least one
            // storage-intent issue must be mitigated instead; with none, Send stays disabled.
            if (managedIssues.Count <= 0)
            {
                //if you use "all" to check the empty set, you would be truthy - no issues to manage and/or no intents to check -> thus check the store 
                return IssueManagements.Where(i => i.Issue.StorageIntent).Any(i => i.HasBeenMitigated);
            }
            return managedIssues.All(i => i.HasBeenMitigated);
        }

        /// <summary>
        /// Sets a Sort rank on each contract in place and returns a new list ordered by that rank.
        /// The hundreds digit groups the code and the units digit the severity. For example, ALGY
        /// with severity M gets 101 and comes before DRG with H at 200. An unknown severity takes
        /// its group's x99 slot, and an unknown code gets 999.
        /// </summary>
        public List<DisIssueManagementDataContract> SortCriteria(List<DisIssueManagementDataContract> issueManagementCollection)
        {
            foreach (var sortCriteria in issueManagementCollection)
            {
                switch (sortCriteria.Code)
                {
                    //interaction
                    case "INT":
                    //allergy
                    case "ALGY":
                        switch (sortCriteria.Severity)
                        {
                            //high
                            case "H":
                                sortCriteria.Sort = 100;
                                break;
                            //medium
                            case "M":
                                sortCriteria.Sort = 101;
                                break;
                            //low
                            case "L":
                                sortCriteria.Sort = 102;
                                break;
                            default:
                                sortCriteria.Sort = 199;
                                break;
                        }
                        break;

                    //duplicate prescription
                    case "DRG":
                        switch (sortCriteria.Severity)
                        {
                            //high
                            case "H":
                                sortCriteria.Sort = 200;
                                break;
                            //medium
                            case "M":
                                sortCriteria.Sort = 201;
                                break;
                            //low
                            case "L":
                                sortCriteria.Sort = 202;
                                break;
                            default:
                                sortCriteria.Sort = 299;
                                break;
                        }
                        break;

                    case "DOSEH":
                        sortCriteria.Sort = 300;
                        break;
                    case "DOSE":
                        sortCriteria.Sort = 301;
                        break;
                    case "DOSEL":
                        sortCriteria.Sort = 302;
                        break;
                    case "DUPTHPY":
                        sortCriteria.Sort = 400;
                        break;
                    default:
                        sortCriteria.Sort = 999;
                        break;

                    
                }
            }
            // OrderBy is stable, so issues with equal rank keep their input order.
            return issueManagementCollection.OrderBy(s => s.Sort).ToList();
        }

        /// <summary>
        /// signal the respective workflow instance that the hold status of this prescription/order set can be lifted
        /// </summary>
        protected virtual void SendManagedIssues()
        {
            // Only mitigated items are returned, under the same IssueManagementId that came in.
            var DisIssueManagementList = new DisIssueManagementListDataContract
            {
                IssueManagementId = IssueManagement.IssueManagementId,
                IssueManagementCollection =
                        IssueManagements.Where(i => i.HasBeenMitigated)
                                    .Select(i => i.Issue)
                                    .ToList(), 
                // Initialize if the Managed Issues were printed 
                IsPrintedOnPaperPrescription = this.IsManagedIssuesPrinted             
            };

            var managedIssueManagementNotificationRequest = new Infrastructure.DataContract.Workflow.WorkflowManageNotificationRequest
            {
                WorkflowInstanceId = IssueManagement.WorkflowInstanceId,
                DataContract =  new Infrastructure.DataContract.Workflow.Notification.WorkflowNotificationResponse<DisIssueManagementListDataContract> {
                    Action = Infrastructure.DataContract.Workflow.Notification.WorkflowNotificationAction.DetectedIssueManaged,
                    Value = DisIssueManagementList       
                }
            };

            // The dialog is closed before the proxy call, so it closes even if the call throws.
            IsOpen = false;
            ModuleWorkflowProxy.ManageDisIssueManagementNotification(managedIssueManagementNotificationRequest, DisIssueManagementList.IssueManagementId);
        }

        /// <summary>
        /// dispose the issue management instance -- the notification remains active to process and notify the prescriber in one way or another 
        /// </summary>
        protected virtual void CancelManagedIssues()
        {
            // This only closes the dialog; nothing is sent to the workflow.
            IsOpen = false;
        }

        /// <summary>
        /// Handles the dirty flag.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        public override void HandleDirtyFlag(string propertyName)
        {
            base.HandleDirtyFlag(propertyName);
            // Any dirty property may change the mitigation state, so Send's enabled state is
            // recomputed.
            SendManagedIssuesCommand.RaiseCanExecuteChanged();
        }

        #region Patient Component
        /// <summary>
        /// Gets the full name of the patient.
        /// </summary>
        /// <value>
        /// The full name of the patient. Just Full Name in most cases.
        /// </value>
        public string PatientFullName
        {
            get
            {
                return PatientData.FullName(Infrastructure.DataContract.Enum.FullNameFormat.FirstSpaceLast);
            }
        }

        /// <summary>
        /// Gets the patient birth date.
        /// </summary>
        /// <value>
        /// The patient birth date.
        /// </value>
        public string PatientBirthDate
        {
            get
            {
                // Returns an empty string when there is no patient or no birth date. Otherwise the
                // date uses the current culture's short format.
                if (PatientData == null)
                {
                    return string.Empty;
                }

                if (!PatientData.BirthDate.HasValue)
                {
                    return string.Empty;
                }

                return PatientData.BirthDate.Value.ToShortDateString();
            }
        }

        /// <summary>
        /// Gets the patient gender.
        /// </summary>
        /// <value>
        /// The patient gender.
        /// </value>
        public string PatientGender
        {
            get
            {
                // Returns null, not an empty string, when no patient is loaded.
                return PatientData == null ? null : PersonGenderHelper.GetLocalizeText(PatientData.Gender);
            }
        }

        /// <summary>
        /// Gets the patient PHN.
        /// </summary>
        /// <value>
        /// The patient PHN.
        /// </value>
        public string PatientPhn
        {
            get
            {
                if (PatientData == null || PatientData.PhnCollection == null)
                {
                    return string.Empty;
                }

                // Only the PHN for the active province is shown; the result is empty when no entry
                // matches.
                var activeProvince = ViewModelFactory.ApplicationContext.ActiveProvince;
                var phn = PatientData.PhnCollection.FirstOrDefault(p => p.Province == activeProvince);
                if (phn != null)
                {
                    return phn.Phn;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Indicate if Prescription Information are Available
        /// </summary>
        public virtual bool HasPrescriptionInformation
        {
            get
            {
                return PrescriptionData != null;
            }
        }

        /// <summary>
        /// Gets or sets the prescription data.
        /// </summary>
        /// <value>
        /// The prescription data.
        /// </value>
        protected PrescriptionServiceDataContract PrescriptionData { get; private set; }

        public virtual string ProductDescription
        {
            get
            {
                if (PrescriptionData == null)
                {
                    return string.Empty;
                }

                // The form falls back in this order: form description, form code, container type
                // description, container type code. It stays empty when none of these is set.
                string form = string.Empty;
                if (PrescriptionData.Common.MedicationFormDescription != null)
                {
                    form = PrescriptionData.Common.MedicationFormDescription.Current;
                }
                else if (PrescriptionData.Common.MedicationForm != null)
                {
                    form = PrescriptionData.Common.MedicationForm;
                }
                else if (PrescriptionData.PrescriptionSpecific.DisPrescriptionSpecific != null && PrescriptionData.PrescriptionSpecific.DisPrescriptionSpecific.ContainerTypeDescription != null)
                {
                    form = PrescriptionData.PrescriptionSpecific.DisPrescriptionSpecific.ContainerTypeDescription.Current;
                }
                else if (PrescriptionData.PrescriptionSpecific.DisPrescriptionSpecific != null)
                {
                    form = PrescriptionData.PrescriptionSpecific.DisPrescriptionSpecific.ContainerTypeCode;
                }

                var rxNumber = PrescriptionData.PrescriptionSpecific.RxNumber;
                string productTree = PrescriptionData.Common.ProductName;
                if (!string.IsNullOrEmpty(PrescriptionData.Common.MedicationGenericName))
                {
                    productTree += string.Format(" ({0})", PrescriptionData.Common.MedicationGenericName);
                }
                productTree += string.Format(" {0}", PrescriptionData.Common.MedicationStrength);

                // Gives rx number, product name, "(generic)", strength and form joined by spaces.
                // Missing parts leave extra spaces.
                return string.Format("{0} {1} {2}", rxNumber, productTree, form);
            }
        }


        public virtual bool IsPrintManagedIssuesCheckboxVisible
        {
            // Always false in this class; derived classes can override it to show the checkbox.
            get { return false;}
        }

        #endregion

    }
}
