/*
 * Defines the update-prescription workflow on top of EmptyWorkflowDefinition. The constructor adds
 * a request activity requiring claim and perform, an update activity requiring only perform, one
 * request keyed to a PrescriptionDataContract, three identifying parameters and the Rx number tag.
 * Name, priority and Type identify the workflow.
 */
using System;
using Infrastructure.DataContract.Workflow;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Vigilance;

namespace Pharmacy.DataContract.Workflow.Definition.Prescription
{
    /// <summary>
    /// Represent the Workflow UpdatePrescriptionWorkflowDefinition
    /// </summary>
    public class UpdatePrescriptionWorkflowDefinition : EmptyWorkflowDefinition
    {
        #region Fields

        #region MileStones

        /// <summary>
        /// Name of the activity to request a prescription.
        /// </summary>
        public const string RequestPrescriptionActivityName = "RequestPrescription";

        /// <summary>
        /// Name of the AM activity to update a prescription.
        /// </summary>
        public const string UpdatePrescriptionActivityName = "UpdatePrescription";

        /// <summary>
        /// Key under which the prescription being updated is requested; the constructor registers
        /// it with type PrescriptionDataContract.
        /// </summary>
        public const string PrescriptionDataContractRequest = "Prescription.UpdatePrescription.PrescriptionDataContract";

        /// <summary>
        /// Parameter key for the updated prescription.
        /// </summary>
        public const string UpdatedPrescriptionOutParameter = "UpdatedPrescription";

        #endregion

        #endregion

        #region Properties

        /// <summary>
        /// Type of the Workflow
        /// </summary>
        public override WorkflowType Type => WorkflowType.UpdatePrescriptionService;

        #endregion

        #region Constructor

        /// <summary>
        /// Instantiates a new instance of the UpdatePrescriptionWorkflowDefinition class.
        /// </summary>
        public UpdatePrescriptionWorkflowDefinition()
        {
            // The request activity needs claim and perform, while the update activity added next
            // needs only perform.
            MilestoneCollection.Add(new ActivityDefinition
            {
                Name = RequestPrescriptionActivityName,
                SupportedMilestone = MilestoneState.RequiresClaimAndPerform
            });

            MilestoneCollection.Add(new ActivityDefinition
            {
                Name = UpdatePrescriptionActivityName,
                SupportedMilestone = MilestoneState.RequiresPerform
            });

            RequestCollection.Add(new WorkflowDataRequest
            {
                Name = PrescriptionDataContractRequest,
                Type = typeof(PrescriptionDataContract)
            });

            // The prescription is identified by a Guid plus Rx and Tx numbers as strings; only the
            // Rx number is also added as a tag.
            ParameterCollection.Add(new ParameterDefinition { Name = "PrescriptionIdentifier", ValueType = typeof(Guid) });
            ParameterCollection.Add(new ParameterDefinition { Name = "PrescriptionRxNumber", ValueType = typeof(string) });
            ParameterCollection.Add(new ParameterDefinition { Name = "PrescriptionTxNumber", ValueType = typeof(string) });
            TagCollection.Add(WorkflowTagDefinition.RxNumber);
        }

        #endregion

        #region Methods

        public override string WorkflowName
        {
            get { return "PrescriptionUpdatePrescriptionService"; }
        }

        /// <summary>
        /// Realtime is cast to Int16 to match the overridden property type.
        /// </summary>
        public override Int16 WorkflowPriority
        {
            get { return (Int16)WorkflowPriorityType.Realtime; }
        }
        #endregion
    }
}
