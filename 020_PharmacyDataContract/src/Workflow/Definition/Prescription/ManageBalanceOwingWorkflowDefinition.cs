/*
 * Declares the balance-owing workflow: its name, low priority and type, plus the named and typed
 * data requests, input parameters, notification binding and tags it carries. The constructor fills
 * collections inherited from EmptyWorkflowDefinition with no conditions, so every instance holds
 * the same registrations. The public constants let other code use the parameter and request names
 * without retyping the strings.
 */
using Infrastructure.DataContract.Workflow;
using Pharmacy.DataContract.Printing;
using Pharmacy.DataContract.Prescription;
using System;
using Infrastructure.DataContract.Workflow.Notification;

namespace Pharmacy.DataContract.Workflow.Definition.Prescription
{
    /// <summary>
    /// Used to manage patient balance owing through a workflow instance.
    /// </summary>
    public class ManageBalanceOwingWorkflowDefinition : EmptyWorkflowDefinition
    {
        // Name of the workflow
        public override string WorkflowName { get { return "ManageBalanceOwing"; } }
        /// <summary>
        /// The enum value is cast to short because the override returns short; moving this workflow
        /// to another priority means choosing another WorkflowPriorityType member.
        /// </summary>
        public override short WorkflowPriority { get { return (short)WorkflowPriorityType.Low; } }

        public override WorkflowType Type { get { return WorkflowType.ManageBalanceOwing; } }

        /// <summary>
        /// What gets registered is each constant's string value, not its identifier, so editing a
        /// value changes the name callers must use while renaming the constant does not.
        /// </summary>
        public const string PrescriptionServiceUniqueIdParameter = "PrescriptionServiceUniqueId";
        public const string AutoCompleteModeParameter = "AutoCompleteMode";
        public const string PatientUniqueIdParameter = "PatientUniqueId";
        public const string PrescriptionServiceDataContractRequest = "Prescription.ManageBalanceOwing.PrescriptionServiceDataContractContext";

        public ManageBalanceOwingWorkflowDefinition()
        {
            RequestCollection.Add(new WorkflowDataRequest
                                      {
                                          Name = PrescriptionServiceDataContractRequest,
                                          Type = typeof(PrescriptionServiceDataContract)
                                      });

            ParameterCollection.Add(new ParameterDefinition { Name = PrescriptionServiceUniqueIdParameter, ValueType = typeof(Guid) });
            // These two names are inline literals with no constant, so callers must match the
            // exact spelling; the identifier is typed Guid and the Rx number string.
            ParameterCollection.Add(new ParameterDefinition { Name = "PrescriptionIdentifier", ValueType = typeof(Guid) });
            ParameterCollection.Add(new ParameterDefinition { Name = "PrescriptionRxNumber", ValueType = typeof(string) });
            ParameterCollection.Add(new ParameterDefinition { Name = AutoCompleteModeParameter, ValueType = typeof(bool) });
            ParameterCollection.Add(new ParameterDefinition { Name = PatientUniqueIdParameter, ValueType = typeof(Guid) });

            // The three printing requests share PrintingQueueDataContract as payload type and
            // differ only by Name, which is the sole thing that tells them apart.
            RequestCollection.Add(new WorkflowDataRequest
                                      {
                                          Name = "Prescription.Print.PrintingQueueDataContract",
                                          Type = typeof(PrintingQueueDataContract)
                                      });

            RequestCollection.Add(new WorkflowDataRequest
                                      {
                                          Name = "Prescription.Print.PrintBalanceOwing",
                                          Type = typeof(PrintingQueueDataContract)
                                      });

            RequestCollection.Add(new WorkflowDataRequest
                                      {
                                          Name = "Prescription.Print.PrintPatientLabel",
                                          Type = typeof(PrintingQueueDataContract)
                                      });

            RequestCollection.Add(new WorkflowDataRequest
                                      {
                                          Name = "Prescription.WorkflowMessage.AddToWorkOrderRequest",
                                          Type = typeof(WorkflowMessage)
                                      });

            // The only notification binding in this definition: GenerateOicInvoice is tied to the
            // RequestData step.
            NotificationStepCollection.Add(NotificationIdentifier.GenerateOicInvoice, NotificationStep.RequestData); 

            TagCollection.Add(WorkflowTagDefinition.RxNumber);
            TagCollection.Add(WorkflowTagDefinition.ManageBalanceOwingPatientUniqueId);
        }
    }
}
