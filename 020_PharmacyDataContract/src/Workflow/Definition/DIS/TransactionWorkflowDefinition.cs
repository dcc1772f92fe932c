/*
 * Defines the DIS transaction workflow: one Communication end milestone, a patient identification
 * input and a started-from-service flag, one issue management request, seven tags and a delivery
 * notification step. GetParameters builds the matching input list. It reads the same static
 * properties the constructor registers, so names cannot drift between them. Names here are static
 * properties returning literals, unlike the const fields in sibling definitions.
 */
using System.Collections.Generic;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Notification;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.DataContract.Workflow.Definition.DIS
{
   public class TransactionWorkflowDefinition : EmptyWorkflowDefinition
   {
      public TransactionWorkflowDefinition()
      {
         MilestoneCollection.Add(new ActivityDefinition
         {
            Name = CommunicationActivityName,
            SupportedMilestone = MilestoneState.EndWorkflow
         });

         // Declared with the general DataContractBase type instead of a specific patient type.
         ParameterCollection.Add(new ParameterDefinition
         {
            Name = PatientIdentificationParameter,
            ValueType = typeof(DataContractBase)
         });

         ParameterCollection.Add(new ParameterDefinition
         {
            Name = StartedFromServiceParameter,
            ValueType = typeof(bool)
         });
            
         // Request name is a literal, and its payload type is DisIssueManagementRequest.
         RequestCollection.Add(new WorkflowDataRequest
         {
            Name = "DIS.Prescription.DisAddIssueManagementRequest",
            Type = typeof(DisIssueManagementRequest)
         });
     
         // Seven tags are added in this order: Rx number, dispensed quantity, product name,
         // strength, form, Tx number, patient id.
         TagCollection.Add(WorkflowTagDefinition.RxNumber);
         TagCollection.Add(WorkflowTagDefinition.DispensedQuantity);
         TagCollection.Add(WorkflowTagDefinition.ProductName);
         TagCollection.Add(WorkflowTagDefinition.MedicationStrength);
         TagCollection.Add(WorkflowTagDefinition.MedicationForm);
         TagCollection.Add(WorkflowTagDefinition.TxNumber);
         TagCollection.Add(WorkflowTagDefinition.PatientUniqueId);
         
         // Ties the insufficient-information time constraint notification to the delivery step.
         NotificationStepCollection.Add(NotificationIdentifier.NotificationDISTransactionTimeConstraintInsufficientInformation, NotificationStep.ForDelivery);
      }

      public static string CommunicationActivityName
      {
         get { return "Communication"; }
      }

      public static string PatientIdentificationParameter
      {
         get { return "PatientIdentification"; }
      }

      public static string StartedFromServiceParameter
      {
         get { return "StartedFromServiceParam"; }
      }

      public static string ChangeUserPasswordRequest
      {
         get { return "DIS.WorkflowMessage.ChangeUserPassword"; }
      }

      public override string WorkflowName
      {
         get { return "Transaction"; }
      }

      /// <summary>
      /// Priority 6, the same value SendToDispenserWorkflowDefinition uses.
      /// </summary>
      public override short WorkflowPriority
      {
         get { return 6; }
      }

      public override WorkflowType Type
      {
         get { return WorkflowType.Transaction; }
      }
   
      #region Helper methods

      /// <summary>
      /// Returns a new two-entry list each call and stores the arguments as given, with no null
      /// check on patient. GetParameters(p, true) yields PatientIdentification = p and
      /// StartedFromServiceParam = true.
      /// </summary>
      public static List<WorkflowParameter> GetParameters(PatientDataContract patient, bool startedFromServiceParameter)
      {
         return new List<WorkflowParameter> {
            new WorkflowParameter
            {
               Name = PatientIdentificationParameter,
               Value = patient
            },
            new WorkflowParameter
            {
               Name = StartedFromServiceParameter,
               Value = startedFromServiceParameter
            }
         };
      }

      #endregion
   }
}
