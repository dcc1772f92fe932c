/*
 * Defines the DIS user connect workflow: one Communication end milestone and one request carrying
 * a Response wrapping DisChangePasswordDataContract. Its priority is 0, the lowest value among the
 * shown definitions.
 */
using System;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Workflow;

namespace Pharmacy.DataContract.Workflow.Definition.DIS
{
   public class UserConnectWorkflowDefinition : EmptyWorkflowDefinition
   {
      public UserConnectWorkflowDefinition()
      {
         MilestoneCollection.Add(new ActivityDefinition
         {
            Name = CommunicationActivityName,
            SupportedMilestone = MilestoneState.EndWorkflow
         });

         // Request name is taken from ChangeUserPasswordWorkflowDefinition, so both workflows
         // share one string.
         RequestCollection.Add(new WorkflowDataRequest
         {
            Name = ChangeUserPasswordWorkflowDefinition.ChangeUserPasswordRequest,
            Type = typeof(Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.DIS.DisChangePasswordDataContract>)
         });
     }

      public override string WorkflowName
      {
         get { return "UserConnectService"; }
      }

      public override short WorkflowPriority
      {
         get { return 0; }
      }

      public override WorkflowType Type
      {
         get { return WorkflowType.UserConnect; }
      }
   
      #region Activities

      public const string CommunicationActivityName = "Communication";

      #endregion

      #region Workflow results

      /// <summary>
      /// Name of the DIS credential output.
      /// </summary>
      public const string DisCredentialOutParameter = "DisCredentialOutParameter";

      #endregion

   }
}
