/*
 * Describes the GroupBatchTransactionService workflow, which sends transactions for a group
 * without the selection activities. The base constructor registers the pre-selection and
 * validation activities, their two requests and the group Guid parameter. This constructor removes
 * those activities and requests again but keeps the Guid parameter. It then adds a SendTransaction
 * activity as Selected, four more parameters, a DIS issue management request and two Done
 * notification steps. GetParameters builds matching values for all five parameters, and
 * BatchWorkflowType returns Unknown.
 */
using System;
using System.Collections.Generic;
using Pharmacy.DataContract.Transaction;
using Pharmacy.DataContract.Workflow.Definition.DIS;

namespace Pharmacy.DataContract.Workflow.Definition.Group
{
    public class GroupBatchTransactionWorkflowDefinition
        : GroupBatchWorkflowDefinitionBase
    {

        #region Constants

        public const string TransactionActivityName = "SendTransaction";

        public const string TransactionListParameter = "TransactionListParam";

        public const string SubWorkflowTypeParameter = "SubWorkflowTypeParam";

        public const string UpdatedPrescriptionServiceOutParameter = "UpdatedPrescriptionService";

        public const string ClaimWasQueuedOutParameter = "ClaimWasQueued";

        public const string IsPrintByGroupParameter = "IsPrintByGroupParam";

        #endregion

        #region Properties

        public override Infrastructure.DataContract.Workflow.WorkflowType Type
        {
            get { return Infrastructure.DataContract.Workflow.WorkflowType.GroupBatchTransaction; }
        }

        public override string WorkflowName
        {
            get { return "GroupBatchTransactionService"; }
        }

        public override short WorkflowPriority
        {
            get { return 2; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public GroupBatchTransactionWorkflowDefinition() :
            base()
        {
            // These lookups use the inherited constant names, so they follow any rename in
            // GroupBatchWorkflowDefinitionBase. The null check skips the removal when no entry
            // matches. Each lookup removes at most one entry, so a second entry with the same name
            // would remain.
            var milestone = MilestoneCollection.Find(s => s.Name == AutomaticPreSelectionActivityName);
            if (milestone != null)
            {
                MilestoneCollection.Remove(milestone);                
            }
            milestone = MilestoneCollection.Find(s => s.Name == SelectionValidationActivityName);
            if (milestone != null)
            {
                MilestoneCollection.Remove(milestone);
            }

            // The two requests that go with the removed activities are also removed. The
            // GroupUniqueIdParam parameter from the base is left in place.
            var request = RequestCollection.Find(s => s.Name == PatientsRxsSelectionDataContractRequest);
            if (request != null)
            {
                RequestCollection.Remove(request);
            }

            request = RequestCollection.Find(s => s.Name == GroupBatchWorkflowStateChangedRequest);
            if (request != null)
            {
                RequestCollection.Remove(request);
            }

            // This activity is added after the removals, so it is not preceded by the selection
            // activities as in the other group batch definitions.
            MilestoneCollection.Add(new Infrastructure.DataContract.Workflow.ActivityDefinition
            {
                Name = TransactionActivityName,
                SupportedMilestone = Infrastructure.DataContract.Workflow.MilestoneState.Selected
            });

            // These four parameters and their names repeat those of
            // ConsultTransactionGroupWorkflowDefinition. Together with the inherited
            // GroupUniqueIdParam, they give the same five-parameter set.
            ParameterCollection.Add(new Infrastructure.DataContract.Workflow.ParameterDefinition
            {
                Name = TransactionListParameter,
                ValueType = typeof(ScheduledTransactionSearchResultDataContract[])
            });
            ParameterCollection.Add(new Infrastructure.DataContract.Workflow.ParameterDefinition
            {
                Name = SubWorkflowTypeParameter,
                ValueType = typeof(Infrastructure.DataContract.Workflow.WorkingWorkflowDataContract<SubWorkflowTypeDataContract>)
            });
            ParameterCollection.Add(new Infrastructure.DataContract.Workflow.ParameterDefinition
            {
                Name = TransactionWorkflowDefinition.StartedFromServiceParameter,
                ValueType = typeof(bool)
            });
            ParameterCollection.Add(new Infrastructure.DataContract.Workflow.ParameterDefinition
            {
                Name = IsPrintByGroupParameter,
                ValueType = typeof(bool)
            });
            
            // Uses the same request name literal and DisIssueManagementRequest type that
            // AbortPrescriptionWorkflowDefinition registers.
            RequestCollection.Add(new Infrastructure.DataContract.Workflow.WorkflowDataRequest
            {
                Name = "DIS.Prescription.DisAddIssueManagementRequest",
                Type = typeof(Pharmacy.DataContract.DIS.DisIssueManagementRequest)
            });

            // These are the same two Done notification steps that
            // GroupBatchRefillWorkflowDefinition adds.
            NotificationStepCollection.Add(Infrastructure.DataContract.Workflow.Notification.NotificationIdentifier.SlipPrintService, Infrastructure.DataContract.Workflow.Notification.NotificationStep.Done);
            NotificationStepCollection.Add(Infrastructure.DataContract.Workflow.Notification.NotificationIdentifier.ReportingService, Infrastructure.DataContract.Workflow.Notification.NotificationStep.Done);
            
        }

        /// <summary>
        /// Returns a new five-entry list in registration order. GroupUniqueIdParameter resolves to
        /// the inherited "GroupUniqueIdParam", the name the base constructor registered with type
        /// Guid, so that entry matches even though this class does not register it. The arguments
        /// are not checked, so a null transactionList becomes a null Value. For example,
        /// GetParameters(id, transactions, subType, false, true) gives GroupUniqueIdParam id,
        /// TransactionListParam transactions, SubWorkflowTypeParam subType, the
        /// StartedFromServiceParameter entry false and IsPrintByGroupParam true.
        /// </summary>
        public static List<Infrastructure.DataContract.Workflow.WorkflowParameter> GetParameters(Guid groupUniqueId,
                                                            ScheduledTransactionSearchResultDataContract[] transactionList,
                                                            Infrastructure.DataContract.Workflow.WorkingWorkflowDataContract<SubWorkflowTypeDataContract> subWorkflowType,
                                                            bool startedFromService,
                                                            bool isPrintByGroup)
        {
            return new List<Infrastructure.DataContract.Workflow.WorkflowParameter> 
                { 
                    new Infrastructure.DataContract.Workflow.WorkflowParameter
                    {
                        Name = GroupUniqueIdParameter,
                        Value = groupUniqueId
                    },

                    new Infrastructure.DataContract.Workflow.WorkflowParameter
                    {
                        Name = TransactionListParameter,
                        Value = transactionList
                    },

                    new Infrastructure.DataContract.Workflow.WorkflowParameter
                    {
                        Name = SubWorkflowTypeParameter,
                        Value = subWorkflowType
                    },
                    new Infrastructure.DataContract.Workflow.WorkflowParameter
                    {
                        Name = TransactionWorkflowDefinition.StartedFromServiceParameter,
                        Value = startedFromService
                    },
                    new Infrastructure.DataContract.Workflow.WorkflowParameter
                    {
                        Name = IsPrintByGroupParameter,
                        Value = isPrintByGroup
                    }
                };
        }

        #endregion

        public override Infrastructure.DataContract.Workflow.WorkflowType BatchWorkflowType
        {
            // Returns Unknown rather than an item workflow type, unlike the other group batch
            // definitions.
            get { return Infrastructure.DataContract.Workflow.WorkflowType.Unknown; }
        }

        public override short BatchWorkflowPriority
        {
            get { return 10; }
        }

        /// <summary>
        /// Returns false, as the refill batch definition does.
        /// </summary>
        public override bool BatchIsVisible
        {
            get { return false; }
        }

        public override Infrastructure.DataContract.Workflow.WorkflowType DetachMasterWorkflowType
        {
            get { return Infrastructure.DataContract.Workflow.WorkflowType.BatchMasterContainer; }
        }
    }
}
