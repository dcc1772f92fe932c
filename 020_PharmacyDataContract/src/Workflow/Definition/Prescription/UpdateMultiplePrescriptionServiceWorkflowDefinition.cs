/*
 * Declares the workflow that updates several prescription services in one run, taking a single
 * UpdateMultiplePrescriptionServiceDataContract parameter and exposing one manually managed
 * milestone. GetParameters is the companion builder: it wraps a data contract in a one-entry
 * parameter list under the same name the constructor registers, so callers never repeat the
 * string.
 */
using System.Collections.Generic;
using Infrastructure.DataContract.Workflow;
using Pharmacy.DataContract.Prescription;
using System;

namespace Pharmacy.DataContract.Workflow.Definition.Prescription
{
    public class UpdateMultiplePrescriptionServiceWorkflowDefinition : EmptyWorkflowDefinition
    {
        public UpdateMultiplePrescriptionServiceWorkflowDefinition()
        {
            // ManageMileStoneStateManually is set and no SupportedMilestone is given, unlike the
            // AfterProcess milestones in the other definitions.
            MilestoneCollection.Add(new ActivityDefinition
                                        {
                                            Name = UpdateMultiplePrescriptionServiceActivityName,
                                            ManageMileStoneStateManually = true
                                        });

            ParameterCollection.Add(new ParameterDefinition
                                        {
                                            Name = UpdateMultiplePrescriptionServiceDataContractParameter,
                                            ValueType = typeof(UpdateMultiplePrescriptionServiceDataContract)
                                        });
        }

        #region Public Constants

        // Parameters
        public const string UpdateMultiplePrescriptionServiceDataContractParameter = "UpdateMultiplePrescriptionServiceData";

        /// <summary>
        /// Also returned by WorkflowName, so the workflow and its milestone share
        /// "UpdateMultiplePrescriptionService".
        /// </summary>
        public const string UpdateMultiplePrescriptionServiceActivityName = "UpdateMultiplePrescriptionService";

        // Output Parameters

        public const string UpdateMultiplePrescriptionServiceOutParameter = "UpdatedPrescriptionServices";

        public override WorkflowType Type { get { return WorkflowType.UpdateMultiplePrescriptionService; } }

        public override string WorkflowName { get { return UpdateMultiplePrescriptionServiceActivityName; } }

        public override short WorkflowPriority { get { return (short)WorkflowPriorityType.Low; } }

        /// <summary>
        /// The argument is not checked: a null contract still yields one entry with a null Value,
        /// so the list always has exactly one element.
        /// </summary>
        public static List<WorkflowParameter> GetParameters(UpdateMultiplePrescriptionServiceDataContract updateMultiplePrescriptionService)
        {
            return new List<WorkflowParameter>
                       {
                            new WorkflowParameter
                                {
                                    Name = UpdateMultiplePrescriptionServiceDataContractParameter,
                                    Value = updateMultiplePrescriptionService
                                }
                       };
        }

        #endregion Public Constants
    }
}
