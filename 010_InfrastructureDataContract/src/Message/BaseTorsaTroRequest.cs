using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Message
{
    /// <summary>
    /// Base for TorsaTro requests, carrying the responsible pharmacist with every call.
    /// </summary>
    [DataContract]
    public class BaseTorsaTroRequest : DataContractBase
    {
        public BaseTorsaTroRequest()
            : base()
        {
        }

        /// <summary>
        /// Copies the base members from an existing contract.
        /// </summary>
        public BaseTorsaTroRequest(DataContractBase toCopy)
            : base(toCopy)
        {
        }

        [DataMember]
        public Guid ResponsiblePharmacistId { get; set; }
    }
}
