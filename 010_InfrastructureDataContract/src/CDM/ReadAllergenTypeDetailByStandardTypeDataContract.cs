/*
 * Holds one AllergyIntoleranceType. IsRequired makes deserialization fail when the StandardType
 * element is missing.
 */
using Infrastructure.DataContract.Enum;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class ReadAllergenTypeDetailByStandardTypeDataContract
    {
        [DataMember(IsRequired = true)]
        public AllergyIntoleranceType StandardType { get; set; }
    }
}
