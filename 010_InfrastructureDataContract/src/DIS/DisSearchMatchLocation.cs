/*
 * Two request types built on BaseDisRequest: one searches locations by name, establishment type id
 * and license, and the other names a single location by its LocationId string.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Message;

namespace Infrastructure.DataContract.DIS
{
    #region Namespaces

    #endregion

    [DataContract]
    public class DisSearchMatchLocationDataContract : BaseDisRequest
    {
        #region Properties

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public Guid EstablishmentTypeUniqueId { get; set; }

        [DataMember]
        public string License { get; set; }

        #endregion
    }

    public class DisSearchMatchLocationDetailDataContract : BaseDisRequest
    {
        #region Properties

        [DataMember]
        public string LocationId { get; set; }

        #endregion
    }
}
