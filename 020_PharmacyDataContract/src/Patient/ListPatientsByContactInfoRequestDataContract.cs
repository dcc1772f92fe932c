/*
 * Request contract for listing patients by one contact detail: a category plus the value to look
 * for.
 */
using System.Runtime.Serialization;
using Pharmacy.DataContract.Common;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    public class ListPatientsByContactInfoRequestDataContract
    {
        [DataMember]
        public CategoryContactInfo Category { get; set; }
        [DataMember]
        public string TypeValue { get; set; }
    }
}
