/*
 * Search criteria for response codes with two optional filters, communication type and third
 * party, both nullable so either can be left unset.
 */
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Search;
using System;
using System.Runtime.Serialization;


namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class CommunicationResponseCodeSearchCriteriaDataContract : SearchCriteriaDataContract
    {
        [DataMember]
        public CommunicationType? FilterByCommunicationType { get; set; }

        [DataMember]
        public Guid? FilterByThirdPartyUniqueId { get; set; }
    }
}
