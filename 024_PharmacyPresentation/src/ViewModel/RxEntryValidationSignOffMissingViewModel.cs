/*
 * Specializes the sign-off-missing view model for prescription entry validation. The
 * notification's message is passed to the base wrapped in a SoftwareLanguageDictionary.
 */
using Pharmacy.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Workflow;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.Workflow.Client.Interface.Workflow;

namespace Pharmacy.Presentation.ViewModel
{
    public class RxEntryValidationSignOffMissingViewModel : ValidationSignOffMissingBaseViewModel
    {
        public RxEntryValidationSignOffMissingViewModel(WorkflowNotificationRxEntryValidationSignOffMissingDataContract notification, IModuleWorkflowProxy moduleWorkflowProxy
            , IWorkflowDataContext workflowDataContext)
            : base(notification, moduleWorkflowProxy, workflowDataContext, new SoftwareLanguageDictionary(notification.Message))
        {
        }

        protected override RoleAccessSignoff[] RolesAccessSignoff
        {
            // The only role listed is SignOffIfPrescribingProvider; a new array is built on each
            // read.
            get { return new RoleAccessSignoff[] { RoleAccessSignoff.SignOffIfPrescribingProvider }; }
        }
    }
}
