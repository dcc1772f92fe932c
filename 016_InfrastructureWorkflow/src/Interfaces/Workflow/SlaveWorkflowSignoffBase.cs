/*
 * Slave workflow base for sign-off steps. It adds a sign-off access rule on top of the inherited
 * patient validation and installs the context parameter before hierarchy validation. CheckAccess
 * lets through any context that carries the sign-off entry, after checking that a typed sign-off
 * message names the logged-in user; other contexts use the base rule.
 */
using System;
using System.Collections.Generic;
using Infrastructure.Common.Node;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Interface;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Interface;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Prescription;

namespace Infrastructure.Workflow.Interfaces.Workflow
{
    public abstract class SlaveWorkflowSignoffBase : SlaveWorkflowBaseWithValidation
    {
        protected SlaveWorkflowSignoffBase(ApplicationNodeParameters nodeParameters, Func<IApplicationLogger> applicationLogger, Func<IWorkflowProgressService> workflowProgressServiceFactory, IWorkflowDefinition workflowDefinition, string activityResource, string requestValidation, string keyName = null) : base(nodeParameters, applicationLogger, workflowProgressServiceFactory, workflowDefinition, activityResource, requestValidation, keyName)
        {
        }

        protected SlaveWorkflowSignoffBase(ApplicationNodeParameters nodeParameters, Func<IApplicationLogger> applicationLogger, Func<IWorkflowProgressService> workflowProgressServiceFactory, IWorkflowDefinition workflowDefinition, System.Activities.Activity activity, string requestValidation, string keyName = null) : base(nodeParameters, applicationLogger, workflowProgressServiceFactory, workflowDefinition, activity, requestValidation, keyName)
        {
        }

        public override AccessStatus CheckAccess(IUserContext userContext, IReadOnlyDictionary<string, object> context)
        {
            // The presence of the key alone grants access; if the submit or its data is not the
            // expected message type, no user check is made.
            if (context.ContainsKey("Prescription.WorkflowMessage.SignOff"))
            {
                var submit = context["Prescription.WorkflowMessage.SignOff"] as IWorkflowSubmitDataContract;
                var submitMessage = submit?.Data as WorkflowMessage<UserIdentifierForSignOffDataContract>;
                if (submitMessage != null)
                {
                    var user = submitMessage.Data;
                    // A message with no user throws instead of denying access; a user other than
                    // the logged-in one throws InvalidOperationException.
                    if (user == null)
                        throw new NullReferenceException("User must be defined to valid sign off");
                    if (user.UniqueId != userContext.UserUid)
                        throw new InvalidOperationException("User used to sign off is not the logged in signOffUser");
                }
                return AccessStatus.Allow;
            }

            return base.CheckAccess(userContext, context);
        }

        protected override bool ValidateWorkflowHierarchy(Interfaces.IMasterWorkflow masterWorkflow, IWorkflowContextParameter contextParameter)
        {
            // Set before the base validation runs, so the patient checks in SetData and the stash
            // methods compare against this context's patient.
            SetWorkflowContextParameter(contextParameter);
            return base.ValidateWorkflowHierarchy(masterWorkflow, contextParameter);
        }
    }
}
