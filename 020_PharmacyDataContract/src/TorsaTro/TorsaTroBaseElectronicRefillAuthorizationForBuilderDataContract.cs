/*
 * Adds the acting application user, CurrentUser, to the shared request fields of
 * TorsaTroBaseRequestDataContract; each builder request contract in this group derives from it.
 */
using System.Runtime.Serialization;

using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;

namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class TorsaTroBaseElectronicRefillAuthorizationForBuilderDataContract : TorsaTroBaseRequestDataContract
    {
        [DataMember]
        public ApplicationUserDataContract CurrentUser { get; set; }
    }
}
