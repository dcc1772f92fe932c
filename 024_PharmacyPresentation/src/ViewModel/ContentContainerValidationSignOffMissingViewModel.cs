/*
 * Specializes the validation sign-off notification for content-container workflows. It wraps the
 * notification's Message in a SoftwareLanguageDictionary for the base class. It also supplies the
 * sign-off roles that decide whether the base sign-off command can run.
 */
using Infrastructure.DataContract.Enum;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.Workflow.Client.Interface.Workflow;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Workflow;

namespace Pharmacy.Presentation.ViewModel
{
    public class ContentContainerValidationSignOffMissingViewModel :
        ValidationSignOffMissingBaseViewModel
    {
        public ContentContainerValidationSignOffMissingViewModel(WorkflowNotificationContentContainerValidationSignOffMissingDataContract notification, IModuleWorkflowProxy moduleWorkflowProxy, IWorkflowDataContext workflowDataContext)
            : base(notification, moduleWorkflowProxy, workflowDataContext, new SoftwareLanguageDictionary(notification.Message))
        {
        }

        protected override RoleAccessSignoff[] RolesAccessSignoff
        {
            get
            {
                // A new array is built on each read. The base command can execute if the current
                // user holds either of these two roles.
                return new[]
                    {
                        RoleAccessSignoff.CanSignoffMedicalProcedureWorkflow,
                        RoleAccessSignoff.CanSignoffNonMedicalProcedureWorkflow
                    };
            }
        }
    }
}
