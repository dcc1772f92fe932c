using System.Runtime.Serialization;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Report templates class
    /// </summary>
    [DataContract]
    public class ReportTemplateDataContract : CdmDataContractBase
    {
        /// <summary>
        /// A user-definned name for this template
        /// </summary>
        [DataMember]
        public StringDataContract Name { get; set; }

        /// <summary>
        /// The underlying report in which to apply this template
        /// </summary>
        [DataMember]
        public RoleAccessReport Report { get; set; }

        /// <summary>
        /// A byte array containing a BSON serialization of the underlying report's parameter values
        /// </summary>
        [DataMember]
        public byte[] Parameters { get; set; }
    }
}
