using Infrastructure.DataContract.Workflow;
using System;

namespace Pharmacy.DataContract.Workflow.Definition.Prescription
{
    /// <summary>
    /// Represents the container where the characteristics of a MovePrescription workflow are kept.
    /// </summary>
    public class MovePrescriptionWorkflowDefinition : DeletePrescriptionWorkflowDefinition
    {
        #region Parameter names

        /// <summary>
        /// Lists the name of the PatientToMove parameter that represents the patient where the prescriptions will be transferred to.
        /// </summary>
        public const string PatientToMoveParameter = "PatientToMove";
        #endregion Parameter names

        #region Request names
        /// <summary>
        /// CannotDeleteProfessionalServiceLinkedMessage request name.
        /// </summary>
        public const string CannotDeleteProfessionalServiceLinkedMessage = "CannotDeleteProfessionalServiceLinkedMessage";

        /// <summary>
        /// CannotDeleteOriginalMessage request name.
        /// </summary>
        public const string CannotDeleteOriginalMessage = nameof(CannotDeleteOriginalMessage);

        /// <summary>
        /// CannotMoveToDeceasedPatientMessage request name.
        /// </summary>
        public const string CannotMoveToDeceasedPatientMessage = nameof(CannotMoveToDeceasedPatientMessage);

        #endregion Request names

        /// <summary>
        /// Default constructor.
        /// </summary>
        public MovePrescriptionWorkflowDefinition()
        {
            // The base DeletePrescriptionWorkflowDefinition constructor runs first, so this
            // parameter is added after every parameter it registers; the value is the target
            // patient's identifier.
            ParameterCollection.Add(new ParameterDefinition { Name = PatientToMoveParameter, ValueType = typeof(Guid) });

            // The three warning requests are raised when removal from the source is blocked or the
            // target patient is deceased; their names double as the request keys the workflow
            // looks up.
            RequestCollection.Add(new WorkflowDataRequest { Name = CannotDeleteProfessionalServiceLinkedMessage, Type = typeof(WorkflowMessage) });
            RequestCollection.Add(new WorkflowDataRequest { Name = CannotDeleteOriginalMessage, Type = typeof(WorkflowMessage) });
            RequestCollection.Add(new WorkflowDataRequest { Name = CannotMoveToDeceasedPatientMessage, Type = typeof(WorkflowMessage) });
        }

        /// <summary>
        /// Gets the type of workflow defined with current definition.
        /// </summary>
        public override WorkflowType Type
        {
            // The workflow engine presumably dispatches on this value; MovePrescription inherits
            // the delete definition's milestones and parameters but is identified as a separate
            // workflow type.
            get { return WorkflowType.MovePrescription; }
        }

        /// <summary>
        /// MovePrescriptionWorkflow.
        /// </summary>
        public override string WorkflowName
        {
            get { return "MovePrescriptionWorkflow"; }
        }

        /// <summary>
        /// Workflow priority (high).
        /// </summary>
        public override short WorkflowPriority
        {
            // Same priority as the delete-transfer workflow; 2 is documented here as high.
            get { return 2; }
        }
    }
}
