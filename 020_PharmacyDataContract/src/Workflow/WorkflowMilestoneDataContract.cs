/*
 * Names a workflow milestone with a localized display name, optionally scoped to a tenant through
 * a nullable tenant identifier. The constructor starts DisplayName as an empty dictionary.
 */
using System.Runtime.Serialization;
using Pharmacy.DataContract.Common;

namespace Pharmacy.DataContract.Workflow
{
    [DataContract]
    public class WorkflowMilestoneDataContract
    {
        #region Properties

        [DataMember]
        public SoftwareLanguageDictionary DisplayName { get; set; }

        [DataMember]
        public short? TenantId { get; set; }

        #endregion

        #region Constructor

        public WorkflowMilestoneDataContract()
        {
            this.DisplayName = new SoftwareLanguageDictionary();
        }

        #endregion
    }
}
