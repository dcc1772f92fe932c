/*
 * Describes the ConsultationTransactionGroupService workflow and builds its start parameters. The
 * constructor registers a running Communication activity with a latency checkpoint and five
 * parameters: group Guid, scheduled transaction array, wrapped sub-workflow type,
 * started-from-service flag and print-by-group flag. GetParameters returns values for exactly
 * those five names, so callers can fill the definition without spelling the names.
 * GroupBatchTransactionWorkflowDefinition declares the same five parameters and an identical
 * GetParameters.
 */
using System.Collections.Generic;
using Infrastructure.DataContract.Workflow;
using Pharmacy.DataContract.Transaction;
using System;
using Pharmacy.DataContract.Workflow.Definition.DIS;


namespace Pharmacy.DataContract.Workflow.Definition.Group
{
    public class ConsultTransactionGroupWorkflowDefinition : ConsultWorkflowDefinition
    {
        #region Constants
        public const string CommunicationActivityName = "Communication";

        /// <summary>
        /// Has the same value as GroupUniqueIdParameter in GroupBatchWorkflowDefinitionBase, but
        /// differs from "GroupUniqueId" in ConsultPatientGroupWorkflowDefinition.
        /// </summary>
        public const string GroupUniqueIdParameter = "GroupUniqueIdParam";

        public const string TransactionListParameter = "TransactionListParam";

        public const string SubWorkflowTypeParameter = "SubWorkflowTypeParam";

        public const string IsPrintByGroupParameter = "IsPrintByGroupParam";

        #endregion
        #region Properties
        public override WorkflowType Type
        {
            get { return WorkflowType.ConsultTransactionGroup; }
        }
        #endregion
        /// <summary>
        /// Constructor
        /// </summary>
        public ConsultTransactionGroupWorkflowDefinition()
        {
            MilestoneCollection.Add(new ActivityDefinition
                {
                    Name = CommunicationActivityName,
                    SupportedMilestone = MilestoneState.Running
                });
            ParameterCollection.Add(new ParameterDefinition
                {
                    Name = GroupUniqueIdParameter,
                    ValueType = typeof(Guid)
                });

            // The transaction list is a plain array of
            // ScheduledTransactionSearchResultDataContract, while the sub-workflow type is wrapped
            // in WorkingWorkflowDataContract.
            ParameterCollection.Add(new ParameterDefinition
            {
                Name = TransactionListParameter,
                ValueType = typeof(ScheduledTransactionSearchResultDataContract[])
            });
            ParameterCollection.Add(new ParameterDefinition
            {
                Name = SubWorkflowTypeParameter,
                ValueType = typeof(WorkingWorkflowDataContract<SubWorkflowTypeDataContract>)
            });

            // The name comes from TransactionWorkflowDefinition rather than a local constant, so
            // this parameter shares its key with that workflow.
            ParameterCollection.Add(new ParameterDefinition
            {
                Name = TransactionWorkflowDefinition.StartedFromServiceParameter,
                ValueType = typeof(bool)
            });

            ParameterCollection.Add(new ParameterDefinition
            {
                Name = IsPrintByGroupParameter,
                ValueType = typeof(bool)
            });

            LatencyCheckpointCollection.Add(new CheckpointDefinition
                {
                    ActivityName = CommunicationActivityName
                });
        }

        #region Abstract Class Implementation
        /// <summary>
        /// Gets the name of the workflow.
        /// </summary>
        /// <value>The name of the workflow.</value>
        public override string WorkflowName
        {
            get { return "ConsultationTransactionGroupService"; }
        }

        /// <summary>
        /// Gets the workflow priority.
        /// </summary>
        /// <value>The priority in integer from 1 to 10. Priority 1 is the highest.</value>
        public override short WorkflowPriority
        {
            get { return 2; }
        }
        #endregion Abstract Class Implementation
        /// <summary>
        /// Builds a new list on each call, with one WorkflowParameter per registered parameter in
        /// registration order, pairing each argument with its constant name. The arguments are not
        /// checked, so a null transactionList or subWorkflowType is stored as a null Value. For
        /// example, GetParameters(id, transactions, subType, true, false) yields five entries
        /// ending with the StartedFromServiceParameter entry set to true and IsPrintByGroupParam
        /// set to false. A parameter added to the constructor needs a matching entry here, or the
        /// list will lack it.
        /// </summary>
        public static List<WorkflowParameter> GetParameters(Guid groupUniqueId,
                                                            ScheduledTransactionSearchResultDataContract[] transactionList,
                                                            WorkingWorkflowDataContract<SubWorkflowTypeDataContract> subWorkflowType,
                                                            bool startedFromService,
                                                            bool isPrintByGroup)
        {
            return new List<WorkflowParameter> 
                { 
                    new WorkflowParameter
                    {
                        Name = GroupUniqueIdParameter,
                        Value = groupUniqueId
                    },

                    new WorkflowParameter
                    {
                        Name = TransactionListParameter,
                        Value = transactionList
                    },

                    new WorkflowParameter
                    {
                        Name = SubWorkflowTypeParameter,
                        Value = subWorkflowType
                    },
                    new WorkflowParameter
                    {
                        Name = TransactionWorkflowDefinition.StartedFromServiceParameter,
                        Value = startedFromService
                    },
                    new WorkflowParameter
                    {
                        Name = IsPrintByGroupParameter,
                        Value = isPrintByGroup
                    }
                };
        }

    }
}
