using System.Runtime.Serialization;
using Infrastructure.DataContract.Common;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Datacontract for undelete message
    /// </summary>
    [DataContract]
    public class UndeleteDataContract : CdmDataContractBase
    {
        /// <summary>
        /// The table name
        /// </summary>
        [DataMember]
        public string TableName { get; set; }

        /// <summary>
        /// The tenant Id
        /// </summary>
        [DataMember]
        public int TenantId { get; set; }
    }
}
