/*
 * Slave workflow base that refuses prescription data belonging to a patient other than the one in
 * the workflow context parameter. SetData, TryAddStash and TryStashAll each take a prescription
 * service contract from the incoming data and compare its patient id with the context's patient.
 * The data is passed to the base only when the two ids match. If either side cannot be found, the
 * data passes through unchecked. The stash checks apply only to the request named by the
 * validation key given at construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure.Common.Node;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Interface;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Interface;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;

namespace Infrastructure.Workflow.Interfaces.Workflow
{
    public abstract class SlaveWorkflowBaseWithValidation : SlaveWorkflowBase
    {
		/// <summary>
		/// The name of the stash request whose data is patient-checked; other requests go straight
		/// to the base.
		/// </summary>
		private readonly string _requestValidation;
        protected SlaveWorkflowBaseWithValidation(ApplicationNodeParameters nodeParameters, Func<IApplicationLogger> applicationLogger, Func<IWorkflowProgressService> workflowProgressServiceFactory, IWorkflowDefinition workflowDefinition, string activityResource, string requestionValidation, string keyName = null) : base(nodeParameters, applicationLogger, workflowProgressServiceFactory, workflowDefinition, activityResource, keyName)
        {
            _requestValidation = requestionValidation;
        }

        protected SlaveWorkflowBaseWithValidation(ApplicationNodeParameters nodeParameters, Func<IApplicationLogger> applicationLogger, Func<IWorkflowProgressService> workflowProgressServiceFactory, IWorkflowDefinition workflowDefinition, System.Activities.Activity activity, string requestionValidation, string keyName = null) : base(nodeParameters, applicationLogger, workflowProgressServiceFactory, workflowDefinition, activity, keyName)
        {
            _requestValidation = requestionValidation;
        }

        public override void SetData(IWorkflowSubmitDataContract submitDataContract, IUserContext userContext)
        {
			// Only the wrapped form is recognised here; a bare prescription contract yields null
			// and falls through to the unchecked base call.
			var workflowSubmitDataContract = submitDataContract.Data as WorkingWorkflowDataContract<PrescriptionServiceDataContract>;
            var patientData = WorkflowContextParameter.Get<PatientDataContract>();

            if (workflowSubmitDataContract != null && patientData != null)
            {
                // On a mismatch nothing is set and the call returns silently.
                if (workflowSubmitDataContract.DataContract.PrescriptionSpecific.PatientUniqueId == patientData.UniqueId)
                {
                    base.SetData(submitDataContract, userContext);
                }
            }
            else
            {    
                base.SetData(submitDataContract, userContext);
            }
        }

        public override WorkflowStash TryAddStash(string requestName, object data)
        {
            if (requestName != _requestValidation)
                return base.TryAddStash(requestName, data);

            // Accepts either the wrapped working contract or a bare prescription contract;
            // anything else gives null.
            var stashingDataContract = data as WorkingWorkflowDataContract<PrescriptionServiceDataContract> != null ? (data as WorkingWorkflowDataContract<PrescriptionServiceDataContract>).DataContract : data as PrescriptionServiceDataContract;
            var patientData = WorkflowContextParameter != null ? WorkflowContextParameter.Get<PatientDataContract>() : null;

            if (stashingDataContract != null && patientData != null)
            {
                // Example: patient id X in the stash data and Y in the context skip the base call
                // and return an empty WorkflowStash.
                if (stashingDataContract.PrescriptionSpecific.PatientUniqueId == patientData.UniqueId)
                {
                    return base.TryAddStash(requestName, data);
                }
                // don't Stash
                return new WorkflowStash();
            }
            return base.TryAddStash(requestName, data);
        }

        public override StashVersion TryStashAll(Dictionary<string, object> requests)
        {
                // Only the entry keyed by the validation name is inspected; if it is absent,
                // FirstOrDefault yields a null value and all requests are stashed unchecked.
                var pendingStashingDataContract = requests.FirstOrDefault(item => item.Key == _requestValidation).Value as WorkingWorkflowDataContract<PrescriptionServiceDataContract>;
                var stashingDataContract = pendingStashingDataContract != null ? pendingStashingDataContract.DataContract : requests.FirstOrDefault(item => item.Key == _requestValidation).Value as PrescriptionServiceDataContract;
                var patientData = WorkflowContextParameter != null ? WorkflowContextParameter.Get<PatientDataContract>() : null;
            
            if (stashingDataContract != null && patientData != null)
            {
                // A mismatch blocks the whole batch, not just the validated request, by returning
                // an empty StashVersion.
                if (stashingDataContract.PrescriptionSpecific.PatientUniqueId == patientData.UniqueId)
                {
                    return base.TryStashAll(requests);
                }
                // don't Stash
                return new StashVersion();
            }

            return base.TryStashAll(requests);
        }

    }
}
