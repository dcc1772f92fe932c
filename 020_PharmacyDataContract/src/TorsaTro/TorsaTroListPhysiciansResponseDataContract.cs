/*
 * Response wrapper holding one physician header container beside the TorsaTroResponseBase fields.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class TorsaTroListPhysiciansResponseDataContract : TorsaTroResponseBase
    {
        /// <summary>
        /// Creates the container up front so ListPhysicians is non-null on a new instance; its
        /// inner PhysicianClinics list still starts null.
        /// </summary>
        public TorsaTroListPhysiciansResponseDataContract()
        {
            ListPhysicians = new TorsaTroListPhysiciansHeaderResponseDataContract();
        }

        [DataMember]
        public TorsaTroListPhysiciansHeaderResponseDataContract ListPhysicians { get; set; }
    }
}
