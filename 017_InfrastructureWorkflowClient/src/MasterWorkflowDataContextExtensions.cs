/*
 * Sorts a master workflow context by its workflow type. The two admission types return the context
 * itself, and five other types hand back its key, converted to a nullable Guid, through the one
 * out parameter that matches the type. At most one result is non-null in any call.
 */
using System;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client.Interface;

namespace Infrastructure.Workflow.Client
{
    public static class MasterWorkflowDataContextExtensions
    {
        public static IWorkflowDataContext GetGroupIdentifier(this IMasterWorkflowDataContext masterWorkflowDataContext, out Guid? patientGroupUniqueId, out Guid? consultTrxGroupUniqueId, out Guid? balanceOwningUniqueId,out Guid? sendToDispenserUniqueId,out Guid? manageDashboardTilePatientUniqueId)
        {
            // Every out parameter must be assigned before any return, so all start as null and a
            // caller can test which one, if any, was set.
            IWorkflowDataContext workflowDataContext=null;
            consultTrxGroupUniqueId = null;
            patientGroupUniqueId = null;
            balanceOwningUniqueId=null;
            sendToDispenserUniqueId=null;
            manageDashboardTilePatientUniqueId=null;

            // A null context returns null with every output left null.
            if(masterWorkflowDataContext==null)
            {
                return workflowDataContext;
            }
            KeyIdentifier keyIdentifier = masterWorkflowDataContext.Key;
            
             // Workflow types not listed here skip all cases, leaving a null return and null
             // outputs.
             switch (masterWorkflowDataContext.WorkflowType)
            {
                case WorkflowType.AdmitPatient:
                case WorkflowType.AdmitPatientData:
                    // Admission workflows return the master context as the data context and
                    // extract no key.
                    workflowDataContext = masterWorkflowDataContext;
                    break;
                case WorkflowType.ManageDashboardTile:
                    // Each key case relies on KeyIdentifier's explicit conversion to Guid?.
                    manageDashboardTilePatientUniqueId = (Guid?)keyIdentifier;
                    break;
                case WorkflowType.ConsultTransactionGroup:
                    consultTrxGroupUniqueId = (Guid?)keyIdentifier;
                    break;

                case WorkflowType.MultipleAsk:
                    patientGroupUniqueId = (Guid?)keyIdentifier;
                    break;
                case WorkflowType.ManageBalanceOwing:
                    balanceOwningUniqueId = (Guid?)keyIdentifier;
                    break;
                case WorkflowType.SendToDispenser:
                    sendToDispenserUniqueId = (Guid?)keyIdentifier;
                    break;

            }

            return workflowDataContext;
        }
    }

    
}
