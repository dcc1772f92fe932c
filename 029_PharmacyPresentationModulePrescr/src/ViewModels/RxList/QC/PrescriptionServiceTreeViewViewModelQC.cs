using System;
using System.Collections.Generic;
using Pharmacy.Presentation.DataHandler;
using Pharmacy.Presentation.DIS;
using Pharmacy.Presentation.Module.Prescription.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Prescription.Helper;
using Pharmacy.Presentation.Module.Prescription.Interface.RxList;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.Common.Helper;
using Pharmacy.DataContract.DIS;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.Workflow;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels.RxList.QC
{
    /// <summary>
    /// Holds the state of the PrescriptionServiceTreeViewViewModel  .
    /// </summary>
    public class PrescriptionServiceTreeViewViewModelQC : PrescriptionServiceTreeViewViewModel
    {
        #region Field Attributes

        private readonly Lazy<IWorkflowClientController> _workflowClientControllerFactory;
        
        #endregion

        #region Properties

        internal IWorkflowClientController WorkflowClientController { get { return _workflowClientControllerFactory.Value; } }
        #endregion

        #region Constructor and Destructor
        /// <summary>
        /// Initializes a new instance of the <see cref="PrescriptionServiceTreeViewViewModel"/> class.
        /// </summary>
        /// <param name="controller">The controller.</param>
        /// <param name="cdmDataHandler">The cdm data handler.</param>
        /// <param name="disDataHandler">The dis data handler.</param>
        /// <param name="prescriptionServiceSummaryHelperFunc">The prescription service summary helper function.</param>
        public PrescriptionServiceTreeViewViewModelQC(Func<IPrescriptionServiceTreeViewController> controller,
            Func<ICdmDataHandler> cdmDataHandler,
            Func<IDisDataHandler> disDataHandler,
            Func<IDisPrescriptionHelper> disPrescriptionHelperFactory,
            Func<IPrescriptionServiceSummaryHelper> prescriptionServiceSummaryHelperFunc, 
            IViewportManager viewportManager,
            Func<IWorkflowClientController> workflowClientController) 
            : base( controller, cdmDataHandler, disDataHandler, disPrescriptionHelperFactory, prescriptionServiceSummaryHelperFunc, viewportManager)
        {
            _workflowClientControllerFactory = new Lazy<IWorkflowClientController>(workflowClientController);
        }
         
        #endregion

        #region Methods and OnEvents
        
        /// <summary>
        /// Does the query with disqueryId and sendId no waiting.
        /// </summary>
        protected override void DoPaginationLoadNext()
        {
            // Nothing is sent and no loading flag is raised while the drug information system is
            // offline, so the tree keeps its current pages.
            if (this.CheckDisSystemOffline())
                return;

            // This guard also runs when the method is called directly rather than through the
            // command, so a call made while the next page cannot be requested returns before
            // LoadingPageDisSummary is set.
            if (!DoPaginationLoadNextCanExecute())
                return;

            // Set before the request is posted so the view shows a page in progress; this method
            // never clears it, so the code that receives the answer has to.
            LoadingPageDisSummary = true;

            // The structure that needs to be submitted, to the controller in the client workflow to the subsequent query
            var disQueryContinuationQueryDataContract = new DisQueryContinuationQueryDataContract()
            {
                QueryContinuation = new Dictionary<Infrastructure.DataContract.ExternalSystem.Enum.ExternalSystemMessages, Infrastructure.DataContract.DIS.DisQueryPaginationInformation>()
            };

            // Only the query id and the start result number are carried over; the continuation
            // request needs nothing else from the earlier answer.
            var disQueryContinuation = new Infrastructure.DataContract.DIS.DisQueryPaginationInformation()
            {
                QueryId = this.DisQueryContinuation.QueryId,
                StartResultNumber = this.DisQueryContinuation.StartResultNumber,
            };

            // The continuation is keyed by the QueryContinuationPrescriptionSummary message, so the workflow can tell
            // which query the next page belongs to.
            disQueryContinuationQueryDataContract.QueryContinuation.Add(Infrastructure.DataContract.ExternalSystem.Enum.ExternalSystemMessages.QueryContinuationPrescriptionSummary, disQueryContinuation);
            
            // We start a new workflow (or find the one already started that we need)
            var consultationWorkflowDataContext = ViewModelFactory.ApplicationContext.ActiveWorkflowContext;

            // The request has to reach a consultation workflow. When another workflow is active,
            // its master context is used and a consultation of the active patient's file is
            // started.
            if (consultationWorkflowDataContext.WorkflowType != Infrastructure.DataContract.Workflow.WorkflowType.ConsultPatient)
            {
                // The master context is read before the consultation starts, so the SetData below
                // writes to that context and not to the one the new consultation creates.
                consultationWorkflowDataContext = WorkflowClientController.GetMasterWorkflowDataContext(ViewModelFactory.ApplicationContext.ActiveWorkflowContext);

                // This needs an active patient. A null ActivePatient throws here, after the
                // loading flag has already been set.
                WorkflowClientController.StartConsultationPatientFile(new ConsultationPatientFileParameter(ViewModelFactory.ApplicationContext.ActivePatient.UniqueId));
            }

            // We send the ID of the query to get the rest of the answers
            consultationWorkflowDataContext.SetData("ConsultPatient.DisQueryPaginationRequest", disQueryContinuationQueryDataContract);
        }

        #endregion
    }
}
