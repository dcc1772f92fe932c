/*
 * Shows and sends the Dutch DIS issue-management list and decides whether the dialog still allows
 * managing issues. IsAllIssuesMitigated is recomputed from the loaded issues on each read. It
 * drives the display-only state of the items, the manage button and the close-button label.
 * SendManagedIssues looks up the running workflow first. If that workflow already holds a DIS
 * response for this issue management, the mitigated issues are written into the workflow data.
 * Otherwise the base sending path is used. Each item limits how many mitigated issues can be added
 * through paste.
 */
using System;
using System.Linq;
using Infrastructure.DataContract.DIS;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.Workflow.Client.Interface.Workflow;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Workflow;
using Pharmacy.Presentation.DataHandler;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.PrismEvent;
using DisIssueManagementResources = Pharmacy.Presentation.ViewModel.Resources.NL.DisIssueManagementViewModelNL;

namespace Pharmacy.Presentation.ViewModel.NL
{
    public class DisIssueManagementViewModelNL : DisIssueManagementViewModel
    {
        /// <summary>
        /// Lazy resolves the provider from the factory only on first use, so building the view
        /// model does not create a workflow data context provider.
        /// </summary>
        private readonly Lazy<IWorkflowDataContextProvider> _workflowDataContextProvider;
        protected virtual IWorkflowDataContextProvider WorkflowDataContextProvider
        {
            get { return _workflowDataContextProvider.Value; }
        }

        public DisIssueManagementViewModelNL(Func<IModuleWorkflowProxy> moduleWorkflowProxy, ICdmDataHandler cdmDataHandler, 
                                             DisIssueManagementListDataContract issueManagement, Func<IWorkflowDataContextProvider> workflowDataContextProvider)
            : base (moduleWorkflowProxy, cdmDataHandler, issueManagement)
        {
            _workflowDataContextProvider = new Lazy<IWorkflowDataContextProvider>(workflowDataContextProvider);
        }

        private bool IsAllIssuesMitigated
        {
            get
            {
                // All issues are mitigated when none of them is left unmitigated
                var unmitigatedIssues = IssueManagement.IssueManagementCollection.Where(i => !i.IsMitigated).ToList();
                // An empty issue collection also counts as all mitigated.
                return unmitigatedIssues.Count == 0;
            }
        }

        protected override void LoadIssueManagementCollection()
        {
            // The list is sorted first, and each issue is wrapped in the Dutch item model so that
            // its paste limit applies.
            var issues = SortCriteria(IssueManagement.IssueManagementCollection).Select(i => new DisIssueManagementItemDataModelNL(CdmDataHandler, i)
            {
                /* When all issues have been mitigated, managed issues are display only */
                DisplayOnly = IsAllIssuesMitigated
            });
            IssueManagements = new ObservableConcurrentCollection<DisIssueManagementItemDataModel>(issues);
        }

        protected override void SendManagedIssues()
        {
            // When we are in a DUR Medication Order, because it doesn't have a DUR alert and we can't athorize the medication order we have to pass issues instead
            var wfContext = WorkflowDataContextProvider.FindWorkflow(IssueManagement.WorkflowInstanceId);
            var workflowType = wfContext.WorkflowType;

            // Find related rx mgmt in a way, because if the Client is using a richer viewModel, this step is already completed and message was sent but not back in context
            // Therefore before server send a useless issue management alert, we query the workflow to see if the response was already sent!
            var incompleteResponse = wfContext.Notifications.OfType<WorkflowDisNotificationDataContract>()
                                              .FirstOrDefault(n => n.Response.IssueManagementId == IssueManagement.IssueManagementId);
            if (incompleteResponse != null && incompleteResponse.Response.Status != default(DisResponseStatus))
            {
                var issueManagement = new DisIssueManagementListDataContract
                {
                    IssueManagementId = IssueManagement.IssueManagementId,
                    IssueManagementCollection = IssueManagements.Where(i => i.HasBeenMitigated).Select(i => i.Issue).ToList(),
                    IsPrintedOnPaperPrescription = IsManagedIssuesPrinted
                };

                var request = new DisIssueManagementRequest { DataContract = issueManagement, Prescription = PrescriptionData };
                // The dialog is closed before the request is stored, so the data is written to the
                // workflow rather than sent by the base class.
                IsOpen = false;
                
                string workflowDataContract;
                // The workflow type selects the data key the request is stored under. For example,
                // ConsultPrescription uses its own key, while every other type uses the DIS
                // prescription key.
                switch (workflowType)
                {
                    case WorkflowType.ConsultPrescription:
                        workflowDataContract = "ConsultPrescription.DisAddIssueManagementRequest";
                        break;
                    case WorkflowType.U_DIS_CONTINUE_MEDICATION_ORDER_V2:
                    case WorkflowType.U_DIS_DUR_MEDICATION_ORDER_SIGN:
                    case WorkflowType.U_DIS_MAKE_MEDICATION_ORDER:
                    case WorkflowType.U_DIS_RENEWAL_AUTHORISATION_REQUEST:
                    case WorkflowType.U_DIS_MAKE_MEDICATION_ORDER_CONSULT:
                    case WorkflowType.U_CPOE_PRESCRIPTION:
                    case WorkflowType.U_EXTERNAL_PRESCRIPTION:
                        workflowDataContract = "DIS.Prescription.DisAddIssueManagementRequest";
                        // These prescription and order workflows also ask for one DUR check to be
                        // completed, since such orders cannot be authorised without issues.
                        request.CompleteOneDurCheck = true;
                        break;
                    default:
                        workflowDataContract = "DIS.Prescription.DisAddIssueManagementRequest";
                        break;
                }

                wfContext.SetData(workflowDataContract, request);
                
                return;
            }

            base.SendManagedIssues();
        }

        /// <summary>
        /// The button is hidden once no unmitigated issue remains, matching the display-only state
        /// of the items.
        /// </summary>
        public bool ShowManageIssueButton {get {return !IsAllIssuesMitigated;}}

        public string CloseButtonLabel
        {
            get
            {
                // Without an issue list, the label falls back to Cancel.
                if (IssueManagement != null)
                {
                    if (IsAllIssuesMitigated)
                    {
                        return DisIssueManagementResources.CloseButton_Content;
                    }
                    return DisIssueManagementResources.CancelButton_Content;
                }
                return DisIssueManagementResources.CancelButton_Content;
            }
        }
    }

    public class DisIssueManagementItemDataModelNL :DisIssueManagementItemDataModel
    {
        public DisIssueManagementItemDataModelNL(ICdmDataHandler cdmDataHandler, DisIssueManagementDataContract disIssue) : base(cdmDataHandler, disIssue)
        {
        }

        protected override bool CanDoPasteCommand()
        {
            // Limit to 25 mitigated issue with notes
            return SearchViewModel.IsSearchEnabled = MitigatedIssues.Count < 25;
        }
    }
}
