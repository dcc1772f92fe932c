/*
 * Describes the counselling-sheet printing workflow: one DisplayCounsellingSheet milestone
 * reported after processing, one monograph event request, five WorkflowMessage requests for
 * missing-document and printing-error cases, five typed input parameters and one tag. Everything
 * is registered in the constructor into inherited collections, and the constants give callers the
 * exact strings to use.
 */
using Infrastructure.DataContract.Workflow;
using Pharmacy.DataContract.Prescription;
using System;
using Pharmacy.DataContract.Vigilance;

namespace Pharmacy.DataContract.Workflow.Definition.Prescription
{
    public class PrintSheetWorkflowDefinition : EmptyWorkflowDefinition
    {
        // activity 
        public const string DisplayCounsellingSheetActivityName = "DisplayCounsellingSheet";
        /// <summary>
        /// The value is "PrescriptionDataContract" although the parameter it names carries a
        /// PrescriptionServiceDataContract.
        /// </summary>
        public const string PrescriptionRequestParamDataContractParameter = "PrescriptionDataContract";
        public const string IncludeAuxiliaryParameter = "IncludeAuxiliary";
        public const string PrintInfoParameter = "PrintInfo";
        public const string PrescriptionServiceUniqueId = "PrescriptionServiceUniqueId";
        public const string DirectlyPrintParameter = "DirectlyPrint";
        public const string NoLeafletMessage = "NoLeafletMessage";
        public const string NoProductMonographMessage = "NoProductMonographMessage";
        /// <summary>
        /// These two values drop the Message suffix that their constant names carry, so string
        /// comparisons must use "ProductMonographPrintingError" and
        /// "CounsellingSheetPrintingError".
        /// </summary>
        public const string ProductMonographPrintingErrorMessage = "ProductMonographPrintingError";
        public const string CounsellingSheetPrintingErrorMessage = "CounsellingSheetPrintingError";
        public const string VigilanceErrorMessage = "VigilanceErrorMessage";

        // Name of the workflow
        public override string WorkflowName { get { return "PrintSheet"; } }
        public override short WorkflowPriority { get { return (short)WorkflowPriorityType.Low; } }

        public override WorkflowType Type { get { return WorkflowType.PrintSheet; } }

        public PrintSheetWorkflowDefinition()
        {
            // The name is a literal; UpdatePrescriptionServiceWorkflowDefinition registers the
            // same string with the same MonographEventDataContract type.
            RequestCollection.Add(new WorkflowDataRequest
            {
                Name = "Prescription.DisplayCounsellingSheetRequest",
                Type = typeof(MonographEventDataContract)
            });

            // Each message constant serves as the request name, and all five share the
            // WorkflowMessage type, so only the name distinguishes them.
            RequestCollection.Add(new WorkflowDataRequest { Name = NoLeafletMessage, Type = typeof(WorkflowMessage) });
            RequestCollection.Add(new WorkflowDataRequest { Name = NoProductMonographMessage, Type = typeof(WorkflowMessage) });
            RequestCollection.Add(new WorkflowDataRequest { Name = ProductMonographPrintingErrorMessage, Type = typeof(WorkflowMessage) });
            RequestCollection.Add(new WorkflowDataRequest { Name = CounsellingSheetPrintingErrorMessage, Type = typeof(WorkflowMessage) });
            RequestCollection.Add(new WorkflowDataRequest { Name = VigilanceErrorMessage, Type = typeof(WorkflowMessage) });

            ParameterCollection.Add(new ParameterDefinition
            {
                Name = PrescriptionRequestParamDataContractParameter,
                ValueType = typeof(PrescriptionServiceDataContract)
            });

            ParameterCollection.Add(new ParameterDefinition { Name = IncludeAuxiliaryParameter, ValueType = typeof(bool) });
            ParameterCollection.Add(new ParameterDefinition { Name = PrintInfoParameter, ValueType = typeof(CounsellingSheetPrintInfo) });
            // This constant has no Parameter suffix but names a Guid parameter whose value is
            // "PrescriptionServiceUniqueId".
            ParameterCollection.Add(new ParameterDefinition { Name = PrescriptionServiceUniqueId, ValueType = typeof(Guid) });
            ParameterCollection.Add(new ParameterDefinition { Name = DirectlyPrintParameter, ValueType = typeof(bool) });

            // AfterProcess is the supported milestone state here, in contrast to the manually
            // managed milestones of the update definitions.
            MilestoneCollection.Add(new ActivityDefinition
            {
                Name = DisplayCounsellingSheetActivityName,
                SupportedMilestone = MilestoneState.AfterProcess
            });

            // Tags
            TagCollection.Add(WorkflowTagDefinition.PrintSheetRxNumber);
        }
    }
}
