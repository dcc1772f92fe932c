/*
 * Request for a patient's full profile that names which section to load, together with the
 * inherited identity fields.
 */
using Infrastructure.DataContract;
using Pharmacy.DataContract.Interface;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    public class PatientGetFullProfileRequest : DataContractBase
    {
        [DataMember]
        public LoadProfileSection SectionToLoad { get; set; }
    }
}
