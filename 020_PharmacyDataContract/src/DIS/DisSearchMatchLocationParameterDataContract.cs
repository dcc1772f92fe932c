/*
 * Parameters for a DIS service location search: a flag for selection mode and a callback that
 * receives the chosen location detail.
 */
using Infrastructure.DataContract;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.DIS
{
    [DataContract]
    public class DisSearchMatchLocationParameterDataContract : DataContractBase
    {
        [DataMember]
        public bool SelectionMode { get; set; }

        [DataMember]
        public Action<DisServiceLocationDetailResponseDataContract> SelectCallbackAction { get; set; }
    }
}
