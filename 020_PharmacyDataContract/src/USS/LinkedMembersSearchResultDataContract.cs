using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.TaskItem;
using Pharmacy.DataContract.Transaction;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.USS
{
    /// <summary>
    /// Class LinkedMembersSearchResultDataContract.
    /// </summary>
    [DataContract]
    public class LinkedMembersSearchResultDataContract : DataContractBase
    {
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        [DataMember]
        public string Name { get; set; }
        /// <summary>
        /// Gets or sets the address.
        /// </summary>
        /// <value>The address.</value>
        [DataMember]
        public string Address { get; set; }
        /// <summary>
        /// Gets or sets the member id.
        /// </summary>
        /// <value>The member id.</value>
        [DataMember]
        public string MemberId { get; set; }
    }

    /// <summary>
    /// Class LinkedMembersSearchResultsDataContract.
    /// </summary>
    public class LinkedMembersSearchResultsDataContract
    {
        /// <summary>
        /// Gets or sets the results.
        /// </summary>
        /// <value>The results.</value>
        public List<LinkedMembersSearchResultDataContract> Results { get; set; }
    }
}
