using System;
using System.Collections.Generic;
using Infrastructure.DataContract.Workflow;

namespace Pharmacy.DataContract.Workflow.Definition.Patient
{
    /// <summary>
    /// Workflow definition of the workflow used Pharmacist can request to see alert status of some components.
    /// </summary>
    public class ManageDashboardTileWorkflowDefinition : EmptyWorkflowDefinition
    {
        #region constantes

        /// <summary>
        /// Value associated to the name of the request, value is  <b>ManageDashboardTile.ObjectRequest</b>
        /// </summary>
        public const string ObjectRequest = "ManageDashboardTile.ObjectRequest";

        /// <summary>
        /// Value associated to the name of a the parameter that specify the uniqueId of the topic to request alert => CurbsidePatient (History search) , PriorityClaimResponse
        /// and the New linkedPharmacy notification.
        /// </summary>
        public const string KeyParameter = "Key";

        /// <summary>
        /// Value associated to the name of a the parameter associate to the "Key"
        /// this value identify the persona who has requested the alert status.
        /// </summary>
        public const string ResponsibleUniqueIdParameter = "ResponsibleUniqueId";
        #endregion 
        /// <summary>
        /// Name of the workflow , value is <b>ManageDashboardTile</b>
        /// </summary>
        public override string WorkflowName
        {
            get { return "ManageDashboardTile"; }
        }

        public override short WorkflowPriority
        {
            get
            {
                return 2;
            }
        }

        /// <summary>
        /// Kind of workflow(TC, CC, etc...); For Manage Dashboard Tile value is <b>ManageDashboardTile</b>
        /// </summary>
        public override WorkflowType Type { get { return WorkflowType.ManageDashboardTile; } }

        /// <summary>
        /// Constructor; declare the list of parameters and request for the ManageDashboardTile workflow
        /// * 'ManageDashboardTile.ObjectRequest' value is of type <b>Object</b>
        /// * 'Key' and 'ResponsibleUniqueId' values are of type <b>Guid</b>
        /// </summary>
        public ManageDashboardTileWorkflowDefinition()
            : base()
        {

            // The payload is typed as Object, so the request carries any tile content and the
            // receiver must cast it.
            RequestCollection.Add(new WorkflowDataRequest() { Name = ObjectRequest, Type = typeof( Object ) });
            // Key identifies the topic the alert status is asked for, such as a curbside patient,
            // a priority claim response or a new linked pharmacy notification.
            ParameterCollection.Add(new ParameterDefinition() { Name = KeyParameter, ValueType = typeof(Guid) });
            // ResponsibleUniqueId is paired with Key and names the person asking, so the same
            // topic can be tracked per requester.
            ParameterCollection.Add(new ParameterDefinition() { Name = ResponsibleUniqueIdParameter, ValueType = typeof(Guid) });
        }
        /// <summary>
        /// Build the list of parameters for the ManageDashboardTile workflow
        /// </summary>
        /// <param name="key">Id of the topic to request the alert status for</param>
        /// <param name="responsibleUniqueId">Id of the person requesting the alert status</param>
        /// <returns>list of worklow parameters</returns>
        public static List<WorkflowParameter> GetParameters(Guid key, Guid responsibleUniqueId)
        {
            // Names here must match the ParameterDefinitions declared in the constructor.
            // Guid.Empty is accepted as is for either value.
            return new List<WorkflowParameter>()
                    {
                        new WorkflowParameter() { Name = KeyParameter, Value=key },
                        new WorkflowParameter() { Name = ResponsibleUniqueIdParameter, Value=responsibleUniqueId }

                    };
        }
    }
}
