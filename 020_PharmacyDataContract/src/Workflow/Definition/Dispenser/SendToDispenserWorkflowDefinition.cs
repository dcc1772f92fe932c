/*
 * Defines the send-to-dispenser workflow on top of ConsultWorkflowDefinition, whose constructor
 * runs first. This constructor adds a Communication end milestone, two inputs and one
 * WorkflowMessage request for validation temporarily deactivated from a group patient. The inputs
 * are a Guid unique id and the whole SendToDispenserDataContract. GetParameters fills both inputs
 * from a single data contract under the same constant names the constructor registers.
 */
using System.Collections.Generic;
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Notification;
using Pharmacy.DataContract.Dispenser;

namespace Pharmacy.DataContract.Workflow.Definition.Dispenser
{
   public class SendToDispenserWorkflowDefinition : ConsultWorkflowDefinition
   {
      #region Constructor

      public SendToDispenserWorkflowDefinition()
      {  
         MilestoneCollection.Add(new ActivityDefinition
         {
            Name = CommunicationActivityName,
            SupportedMilestone = MilestoneState.EndWorkflow
         });

         // Id input typed as Guid, while the next input carries the full contract.
         ParameterCollection.Add(new ParameterDefinition
         {
            Name = SendToDispenserUniqueIdParameter,
            ValueType = typeof(System.Guid)
         });

         ParameterCollection.Add(new ParameterDefinition
         {
            Name = SendToDispenserDataContractParameter,
            ValueType = typeof(SendToDispenserDataContract)
         });
               
         // WorkflowMessage request named by the long constant declared below.
         RequestCollection.Add(new WorkflowDataRequest
         {
            Name = DispenserValidationTemporarilyDeactivatedFromGroupPatientRequest,
            Type = typeof(WorkflowMessage)
         });
      }

      #endregion

      #region Abstract members implementation

      public override string WorkflowName
      {
         get { return "SendToDispenser"; }
      }

      public override short WorkflowPriority
      {
         get { return 6; } // Same as Dis Transaction and must be executed separately
      }

      public override WorkflowType Type
      {
         get { return WorkflowType.SendToDispenser; }
      }

      #endregion

      #region Activities

      public const string CommunicationActivityName = "Communication";

      #endregion

      #region Workflow Requests

      public const string DispenserValidationTemporarilyDeactivatedFromGroupPatientRequest = "SendToDispenser.WorkflowMessage.ValidationTemporarilyDeactivatedFromGroupPatientRequest";

      #endregion


      #region Workflow parameters

      public const string SendToDispenserUniqueIdParameter = "SendToDispenserUniqueId";

      public const string SendToDispenserDataContractParameter = "SendToDispenserDataContract";
      #endregion

      #region Static method

      /// <summary>
      /// Dereferences UniqueId, so a null argument throws NullReferenceException. The id is passed
      /// as its own entry and the same contract object as the second. For a contract c, the list is
      /// SendToDispenserUniqueId = c.UniqueId, then SendToDispenserDataContract = c.
      /// </summary>
      public static List<WorkflowParameter> GetParameters(SendToDispenserDataContract sendToDispenserDataContract)
      {
         return new List<WorkflowParameter> {
            new WorkflowParameter
            {
               Name = SendToDispenserUniqueIdParameter,
               Value = sendToDispenserDataContract.UniqueId
            },
            new WorkflowParameter
            {
               Name = SendToDispenserDataContractParameter,
               Value = sendToDispenserDataContract
            }
         };
      }
      #endregion
   }
}
