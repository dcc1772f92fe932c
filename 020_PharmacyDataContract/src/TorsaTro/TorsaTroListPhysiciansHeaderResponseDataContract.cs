/*
 * Wraps the list of physician header entries as PhysicianClinics;
 * TorsaTroListPhysiciansResponseDataContract holds one of these.
 */
using Infrastructure.DataContract;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class TorsaTroListPhysiciansHeaderResponseDataContract : DataContractBase
    {
        [DataMember]
        public List<TorsaTroListPhysiciansHeaderDataContract> PhysicianClinics { get; set; }
    }
}
