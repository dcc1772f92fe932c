using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
    /// <summary>
    ///     Represents parameters needed to get prescription service ingredients
    /// </summary>
    [DataContract]
    public class GetPrescriptionServiceIngredientsDataContract
    {
        /// <summary>
        ///     PrescriptionServiceUniqueId
        /// </summary>
        [DataMember]
        public Guid PrescriptionServiceUniqueId { get; set; }

        /// <summary>
        ///     ProductUniqueId
        /// </summary>
        /// <remarks>
        ///     This parameter is used only for unapproved drugs,
        ///     the ProductUniqueId is an Unplanned Product UniqueId
        /// </remarks>
        [DataMember]
        public Guid? ProductUniqueId { get; set; }
    }
}
