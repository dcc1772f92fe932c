/*
 * Builder request carrying a list of physician licence strings, plus CurrentUser and the shared
 * connection fields.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;

namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class TorsaTroListPhysiciansForBuilderDataContract : TorsaTroBaseElectronicRefillAuthorizationForBuilderDataContract
    {
        [DataMember]
        public List<string> PhysiciansLicenses { get; set; }
    }
}
