using System.Runtime.Serialization;
using Infrastructure.DataContract;

namespace Pharmacy.DataContract.Prescription
{
    /// <summary>
    /// Représente la reponse d'une demande du nouveau Total Price
    /// </summary>
    [DataContract]
    public class AskTotalPriceResponseDataContract
    {
        /// <summary>
        /// Read together with Cancel, which tells whether the user cancelled the price entry.
        /// </summary>
        [DataMember]
        public decimal NewTotalPrice { get; set; }
        /// <summary>
        /// When true, the user cancelled and NewTotalPrice is not to be used.
        /// </summary>
        [DataMember]
        public bool Cancel { get; set; }
    }
}
