using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Printing
{
    /// <summary>
    /// Data contract for consent report
    /// </summary>
    [DataContract]
    public class PrintConsentParamDataContract : PrintingParamDataContract
    {
        /// <summary>
        /// The consent is passed as a ready-made HTML string. Order 0 places it first in the
        /// serialized member order.
        /// </summary>
        [DataMember(Order = 0)]
        public string HtmlDocument { get; set; }
    }
}
