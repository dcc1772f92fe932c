/*
 * Builds a workflow owner record by copying the user id, first name, last name and user name from
 * a user context; a null context throws.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.Workflow;

namespace Infrastructure.Workflow.Interfaces.Workflow
{
    public class OwnerHelper
    {
        public static WorkflowOwner GetOwner(IUserContext userContext)
        {
            return new WorkflowOwner()
            {
                UniqueId = userContext.UserUid,
                FirstName = userContext.FirstName,
                LastName = userContext.LastName,
                Username = userContext.UserName
            };
        }
    }
}
