/*
 * Adapts the create prescription definition for an accepted ERar. After the base constructor fills
 * the collections, it adds two Guid identifiers and replaces the value type of the copy
 * prescription parameter. It also adds two message requests.
 */
using Infrastructure.DataContract.Workflow;
using Pharmacy.DataContract.Prescription;
using System;
using Pharmacy.DataContract.TorsaTro;
using Pharmacy.DataContract.Workflow.Definition.Prescription;

namespace Pharmacy.DataContract.Workflow.Definition.TorsaTro
{
    public class PrescribeAcceptedERarPrescriptionWorkflowDefinition : CreatePrescriptionWorkflowDefinition
    {
        public const String PrescribeAcceptedERarPrescriptionIdentifier = "PrescribeAcceptedERarPrescriptionIdentifier";
        public const String PrescribeAcceptedERarIdentifier = "PrescribeAcceptedERarIdentifier";
        /// <summary>
        /// Request name constant that this constructor does not register.
        /// </summary>
        public const String PrescribeAcceptedERarAttachedDataRequestName = "TorsaTro.PrescribeAcceptedERar.AttachedData";

        /// <summary>
        /// Unlike the attached data name above, this request name has no TorsaTro. prefix.
        /// </summary>
        public const String PrescribeAcceptedERarEHRSearchForRxFailed = "PrescribeAcceptedERar.EHRSearchForRxFailed";

        public override WorkflowType Type
        {
            get { return WorkflowType.PrescribeAcceptedERarPrescription; }
        }
        public PrescribeAcceptedERarPrescriptionWorkflowDefinition()
        {
            this.ParameterCollection.Add(new ParameterDefinition
            {
                Name = PrescribeAcceptedERarPrescriptionIdentifier,
                ValueType = typeof(Guid)
            });
            this.ParameterCollection.Add(new ParameterDefinition
            {
                Name = PrescribeAcceptedERarIdentifier,
                ValueType = typeof(Guid)
            });
            // Remove first, then add. The copy prescription key keeps its name but now carries a
            // PrescribeAcceptedERarPrescriptionDataContract. Removing every earlier entry leaves
            // only this definition under that name.
            this.ParameterCollection.RemoveAll(i => i.Name == CreatePrescriptionParameterCopyPrescription);
            this.ParameterCollection.Add(new ParameterDefinition
            {
                Name = CreatePrescriptionParameterCopyPrescription,
                ValueType = typeof(PrescribeAcceptedERarPrescriptionDataContract)
            });
            // Same error request name and type as in the electronic refill authorization
            // definition.
            this.RequestCollection.Add(new WorkflowDataRequest { Name = "Prescription.WorkflowMessage.TorsaTroERarErrorRequest", Type = typeof(WorkflowMessage) });
            this.RequestCollection.Add(new WorkflowDataRequest { Name = PrescribeAcceptedERarEHRSearchForRxFailed, Type = typeof(WorkflowMessage) });
        }

        public override string WorkflowName { get { return "PrescribeAcceptedERarPrescription"; } }
        public override short WorkflowPriority { get { return 2; } }
    }
}
