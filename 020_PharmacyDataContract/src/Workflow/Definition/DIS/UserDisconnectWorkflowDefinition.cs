/*
 * Defines the DIS user disconnect workflow: type UserDisconnect, name "UserDisconnectService",
 * priority 1. It has a single Communication end milestone and one boolean input.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.Workflow;

namespace Pharmacy.DataContract.Workflow.Definition.DIS
{
   public class UserDisconnectWorkflowDefinition : EmptyWorkflowDefinition
   {
      public UserDisconnectWorkflowDefinition()
      {
         MilestoneCollection.Add(new ActivityDefinition
         {
            Name = CommunicationActivityName,
            SupportedMilestone = MilestoneState.EndWorkflow
         });

         // Boolean input named "IsOpenParam", and the only parameter this workflow declares.
         ParameterCollection.Add(new ParameterDefinition
         {
            Name = IsOpenParameter,
            ValueType = typeof(bool)
         });
      }

      public override string WorkflowName
      {
         get { return "UserDisconnectService"; }
      }

      public override short WorkflowPriority
      {
         get { return 1; }
      }

      public override WorkflowType Type
      {
         get { return WorkflowType.UserDisconnect; }
      }
   
      #region Activities

      public const string CommunicationActivityName = "Communication";

      #endregion

      #region Parameters

      public const string IsOpenParameter = "IsOpenParam" ;

      #endregion
   }
}
