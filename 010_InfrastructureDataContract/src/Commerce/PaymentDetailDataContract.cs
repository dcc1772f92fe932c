/*
 * Carries a price code and a professional fee amount. It has no base class.
 */
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Commerce
{
    [DataContract]
    public class PaymentDetailDataContract
    {
     

        [DataMember]
        public string PriceCode { get; set; }
        [DataMember]
        public decimal ProfessionalFee { get; set; }
        
    }
}
