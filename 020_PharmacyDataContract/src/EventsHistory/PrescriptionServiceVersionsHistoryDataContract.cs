namespace Pharmacy.DataContract.EventsHistory
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using Infrastructure.DataContract;
    using Pharmacy.DataContract.Prescription;

    /// <summary>
    /// Defines the <see cref="PrescriptionServiceVersionsHistoryDataContract" />.
    /// </summary>
    [DataContract]
    public class PrescriptionServiceVersionsHistoryDataContract : DataContractBase
    {
        /// <summary>
        /// Gets or sets the Versions.
        /// </summary>
        [DataMember]
        public List<Tuple<BuildEventsHistoryUserDataContract, PrescriptionServiceDataContract>> Versions { get; set; }
    }
}
