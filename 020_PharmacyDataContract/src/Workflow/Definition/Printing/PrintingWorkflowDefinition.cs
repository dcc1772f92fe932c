/*
 * Describes the printing workflow. It has a single Print milestone supported in the Executing
 * state and a printing queue request. Twelve further requests are typed as WorkflowMessage, with
 * names covering empty, excluded, zero-total, paper-type, compound and other cases. It takes three
 * caller parameters (the printing parameter contract plus DoPrint and DoPreview flags) and carries
 * the PrintingDoNotSetActiveWorkflowContext tag. Another definition registers the queue request
 * under the same literal string, so the two must stay equal.
 */
using System;
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract;
using Pharmacy.DataContract.Printing;

namespace Pharmacy.DataContract.Workflow.Definition.Printing
{
    public class PrintingWorkflowDefinition : EmptyWorkflowDefinition
    {
        /// <summary>
        /// Activity name given to the milestone registered in the constructor.
        /// </summary>
        public const string PrintingActivityName = "Print";
        public const string PrintingParamDataContractParameter = "PrintingParam";
        public const string DoPrintParameter = "DoPrint";
        public const string DoPreviewParameter = "DoPreview";


        /// <summary>
        /// Output key; this constructor adds it to no collection.
        /// </summary>
        public const string PrintingResultOutParameter = "PrintingResult";


        /// <summary>
        /// CreateElectronicRefillAuthorizationWorkflowDefinition registers this same string as a
        /// literal with the same PrintingQueueDataContract type.
        /// </summary>
        public const string PrintingQueueDataContractRequest = "Printing.Printing.PrintingQueueDataContract";


        /// <summary>
        /// Most message names carry the Printing.Printing.WorkflowMessage. prefix. The
        /// transfer-out, invalid schedule list, no authorization code and generic messages use bare
        /// names, and the generic constant's value drops the Request suffix of its member name.
        /// </summary>
        public const string NothingToPrintDataContractRequest = "Printing.Printing.WorkflowMessage.PrintingNothingFoundDataContract";

        public const string NothingToPrintForPeriodDataContractRequest = "Printing.Printing.WorkflowMessage.NothingToPrintForPeriodDataContract";
        public const string DisplayNoPrintingDueToExclusionMessage = "Printing.Printing.WorkflowMessage.DisplayNoPrintingDueToExclusionMessage";
        public const string DisplayNoPrintingDueToTotalIs0 = "Printing.Printing.WorkflowMessage.DisplayNoPrintingDueToTotalIs0";
        public const string ValidatePaperTypeRequest = "Printing.Printing.WorkflowMessage.ValidatePaperTypeRequest";

        public const string DisplayCompliancePackDeactivatedMessage = "Printing.Printing.WorkflowMessage.DisplayCompliancePackDeactivatedMessage";
        public const string DisplayNoCompoundToPrintMessage = "Printing.Printing.WorkflowMessage.DisplayNoCompoundToPrintMessage";
        public const string DisplayCannotPrintCompoundPreparationSheetMessage = "Printing.Printing.WorkflowMessage.DisplayCannotPrintCompoundPreparationSheetMessage";
        public const string NothingToPrintForTransfertOutRequest = "NothingToPrintForTransfertOutRequest";
        public const string DisplayInvalidScheduleListMessage = "DisplayInvalidScheduleListMessage";
        public const string DisplayNoAuthorizationCodeRequiredMessage = "DisplayNoAuthorizationCodeRequiredMessage";
        public const string NothingToPrintGenericMessageRequest = "NothingToPrintGenericMessage";

        public override WorkflowType Type
        {
            get { return WorkflowType.Printing; }
        }

        public PrintingWorkflowDefinition()
        {
            // The milestone ties the Print activity to MilestoneState.Executing only.
            this.MilestoneCollection.Add(new ActivityDefinition { Name = PrintingActivityName, SupportedMilestone = MilestoneState.Executing });
            // Only the queue request has a data contract type; each of the twelve requests after
            // it is a WorkflowMessage.
            this.RequestCollection.Add(new WorkflowDataRequest { Name = PrintingQueueDataContractRequest, Type = typeof(PrintingQueueDataContract) });
            this.RequestCollection.Add(new WorkflowDataRequest { Name = NothingToPrintDataContractRequest, Type = typeof(WorkflowMessage) });
            this.RequestCollection.Add(new WorkflowDataRequest { Name = NothingToPrintForPeriodDataContractRequest, Type = typeof(WorkflowMessage) });
            this.RequestCollection.Add(new WorkflowDataRequest { Name = DisplayNoPrintingDueToExclusionMessage, Type = typeof(WorkflowMessage) });
            this.RequestCollection.Add(new WorkflowDataRequest { Name = DisplayNoPrintingDueToTotalIs0, Type = typeof(WorkflowMessage) });
            this.RequestCollection.Add(new WorkflowDataRequest { Name = ValidatePaperTypeRequest, Type = typeof(WorkflowMessage) });
            this.RequestCollection.Add(new WorkflowDataRequest { Name = DisplayCompliancePackDeactivatedMessage, Type = typeof(WorkflowMessage) });
            this.RequestCollection.Add(new WorkflowDataRequest { Name = DisplayNoCompoundToPrintMessage, Type = typeof(WorkflowMessage) });
            this.RequestCollection.Add(new WorkflowDataRequest { Name = DisplayCannotPrintCompoundPreparationSheetMessage, Type = typeof(WorkflowMessage) });
            this.RequestCollection.Add(new WorkflowDataRequest { Name = NothingToPrintForTransfertOutRequest, Type = typeof(WorkflowMessage) });
            this.RequestCollection.Add(new WorkflowDataRequest { Name = DisplayInvalidScheduleListMessage, Type = typeof(WorkflowMessage) });
            this.RequestCollection.Add(new WorkflowDataRequest { Name = DisplayNoAuthorizationCodeRequiredMessage, Type = typeof(WorkflowMessage) });
            this.RequestCollection.Add(new WorkflowDataRequest { Name = NothingToPrintGenericMessageRequest, Type = typeof(WorkflowMessage) });
            // The printing parameter contract is registered first, then the two flags.
            this.ParameterCollection.Add(new ParameterDefinition
            {
                Name = PrintingParamDataContractParameter,
                ValueType = typeof(PrintingParamDataContract)
            });
            // DoPrint and DoPreview are separate Boolean parameters, so each can be supplied
            // independently; nothing in this definition makes them exclusive.
            this.ParameterCollection.Add(new ParameterDefinition
            {
                Name = DoPrintParameter,
                ValueType = typeof(Boolean)
            });
            this.ParameterCollection.Add(new ParameterDefinition
            {
                Name = DoPreviewParameter,
                ValueType = typeof(Boolean)
            });
            // The tag is a predefined WorkflowTagDefinition value, added after all collections are
            // filled.
            this.TagCollection.Add(WorkflowTagDefinition.PrintingDoNotSetActiveWorkflowContext);
        }


        public override string WorkflowName { get { return "PrintingService"; } }
        public override short WorkflowPriority { get { return 2; } }
    }
}
