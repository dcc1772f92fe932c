using System.Runtime.Serialization;
using Pharmacy.DataContract.Printing;

namespace Pharmacy.DataContract.Prescription
{
    /// <summary>
    /// Clas contenant les Param du print Pref
    /// </summary>
    [DataContract]
    public class DeliveryFormParametersDataContract
    {
        #region Properties
        /// <summary>
        /// Param du print pref 
        /// </summary>
        [DataMember]
        public PrintingDeliveryFormParamDataContract PrintingReceiptDeliveryParam { get; set; }

        /// <summary>
        /// Modification
        /// </summary>
        [DataMember]
        public bool IsModification { get; set; }
        #endregion
    }
}
