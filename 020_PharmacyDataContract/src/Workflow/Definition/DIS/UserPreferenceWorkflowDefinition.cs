/*
 * Defines the DIS user preference workflow: type UserPreference, name "UserPreferenceService",
 * priority 2. It has one Communication end milestone and one request, named by
 * UserPreferenceRequest, whose payload is DisUserPreferenceDataContract.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.Workflow;
using Pharmacy.DataContract.DIS;

namespace Pharmacy.DataContract.Workflow.Definition.DIS
{
   public class UserPreferenceWorkflowDefinition : EmptyWorkflowDefinition
   {
      public UserPreferenceWorkflowDefinition()
      {
         MilestoneCollection.Add(new ActivityDefinition
         {
            Name = CommunicationActivityName,
            SupportedMilestone = MilestoneState.EndWorkflow
         });

         // The request name constant is declared below in this class, so callers raising it can
         // reference the same value.
         RequestCollection.Add(new WorkflowDataRequest
         {
            Name = UserPreferenceRequest,
            Type = typeof (DisUserPreferenceDataContract)
         });
      }

      public override string WorkflowName
      {
         get { return "UserPreferenceService"; }
      }

      public override short WorkflowPriority
      {
         get { return 2; }
      }

      public override WorkflowType Type
      {
         get { return WorkflowType.UserPreference; }
      }

      #region Activities

      public const string CommunicationActivityName = "Communication";

      #endregion

      #region Requests

      public const string UserPreferenceRequest = "DIS.WorkflowMessage.UserPreference";

      #endregion
   }
}
