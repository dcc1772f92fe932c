using Infrastructure.DataContract.Common;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// WCF serialization follows the DataMember attributes: each property below travels only
    /// because it is marked, and a new property without the attribute is dropped on the wire.
    /// </summary>
    [DataContract]
    public class ReadPackPrescriptionUnitInformationsDataContract
    {
        #region Properties

        /// <summary>
        /// Quantité de l'unité posologique
        /// </summary>
        [DataMember]
        public decimal PrescriptionPackSizeQuantity { get; set; }

        /// <summary>
        /// Unité de référence de l'unité posologique
        /// </summary>
        [DataMember]
        public StringDataContract PrescriptionPackSizePackUnitName { get; set; }

        /// <summary>
        /// Unité de référence  
        /// </summary>
        [DataMember]
        public StringDataContract PackUnitName { get; set; }

        /// <summary>
        /// Retourn si il s'agit d'une unité posologique
        /// </summary>
        [DataMember]
        public bool IsPrescriptionUnitPackSizeLevel { get; set; }
        #endregion
    }
}
