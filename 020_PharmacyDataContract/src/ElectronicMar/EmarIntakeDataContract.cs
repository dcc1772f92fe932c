/*
 * Defines one serialized intake with a required Administration text and a required Quantity.
 * RegularExpressionAttribute matches its pattern against the whole string, so Administration must
 * be exactly twelve digits grouped 4-2-2-2-2.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.ElectronicMar
{
    [DataContract]
    public class EmarIntakeDataContract
    {
        [DataMember]
        [Required]
        [RegularExpression(@"(\d{4})(\d{2})(\d{2})(\d{2})(\d{2})")]
        public string Administration { get; set; }
        [DataMember]
        [Required]
        public decimal Quantity { get; set; }
    }
}
