/*
 * Defines the prescription resend workflow: a single Communication activity marked as the end
 * milestone, plus two Guid inputs identifying the prescription and the prescription service. It
 * reports name "ResendPrescriptionWorkflow", priority 2 and type ResendPrescription. The
 * constructor uses constants declared further down, which works because const values are fixed at
 * compile time.
 */
using System;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Workflow;

namespace Pharmacy.DataContract.Workflow.Definition.DIS
{
   public class ResendPrescriptionWorkflowDefinition : EmptyWorkflowDefinition
   {
      public ResendPrescriptionWorkflowDefinition()
      {
         MilestoneCollection.Add(new ActivityDefinition
         {
            Name = CommunicationActivityName,
            SupportedMilestone = MilestoneState.EndWorkflow
         });

         // Both inputs are typed Guid, so callers must supply identifiers, not the data contracts
         // themselves.
         ParameterCollection.Add(new ParameterDefinition
         {
            Name = PrescriptionUniqueIdParameter,
            ValueType = typeof(Guid)
         });

         ParameterCollection.Add(new ParameterDefinition
         {
            Name = PrescriptionServiceUniqueIdParameter,
            ValueType = typeof(Guid)
         });
      }

      public override string WorkflowName
      {
         get { return "ResendPrescriptionWorkflow"; }
      }

      public override short WorkflowPriority
      {
         get { return 2; }
      }

      public override WorkflowType Type
      {
         get { return WorkflowType.ResendPrescription; }
      }

      #region Activities

      public const string CommunicationActivityName = "Communication";

      #endregion


      #region Workflow parameters

      public const string PrescriptionUniqueIdParameter = "PrescriptionUniqueId";

      public const string PrescriptionServiceUniqueIdParameter = "PrescriptionServiceUniqueId";

      #endregion

      #region Workflow results

      /// <summary>
      /// Name of the updated prescription service output.
      /// </summary>
      public const string UpdatedOutPrescriptionService = "UpdatedPrescriptionService";

      #endregion
   
   }
}
