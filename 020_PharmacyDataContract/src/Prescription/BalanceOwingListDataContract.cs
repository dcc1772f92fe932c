using Pharmacy.DataContract.Common;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
    /// <summary>
    /// DataContract utilisée pour récupérer les listes des balancesOwing
    /// </summary>
    [DataContractAttribute]
    public class BalanceOwingListDataContract
    {
        /// <summary>
        /// Numéro de la prescription/ 
        /// </summary>
        [DataMember]
        public long RxNumber { get; set; }

        /// <summary>
        /// Numéro du rappel ou du refill.
        /// </summary>
        [DataMember]
        public long TxNumber { get; set; }

        /// <summary>
        /// Date du service
        /// </summary>
        [DataMember]
        public DateTime? ServiceDate { get; set; }

        /// <summary>
        /// Prénom du patient
        /// </summary>
        [DataMember]
        public string PatientFirstName { get; set; }

        /// <summary>
        /// Nom du patient
        /// </summary>
        [DataMember]
        public string PatientLastName { get; set; }

        /// <summary>
        /// Le numero D'indentification du produit
        /// </summary>
        [DataMember]
        public string ProductIdentifier { get; set; }

        /// <summary>
        /// Le nom du produit
        /// </summary>
        [DataMember]
        public string ProductName { get; set; }

        /// <summary>
        /// La force du produit
        /// </summary>
        [DataMember]
        public string ProductStrength { get; set; }

        /// <summary>
        /// La forme du produit
        /// </summary>
        [DataMember]
        public string ProductForm { get; set; }

        /// <summary>
        /// La Grosseur du produit
        /// </summary>
        [DataMember]
        public string PackSize { get; set; }

        /// <summary>
        /// Le fournisseur du produit
        /// </summary>
        [DataMember]
        public string ProductSupplier { get; set; }

        /// <summary>
        /// Le manufacturer du produit
        /// </summary>
        [DataMember]
        public string ProductManufacturer { get; set; }

        /// <summary>
        /// Identifiant unique du produit
        /// </summary>
        [DataMember]
        public Guid ProductUniqueId { get; set; }

        /// <summary>
        /// Identifiant unique du format du produit
        /// </summary>
        [DataMember]
        public Guid PackUniqueId { get; set; }

        /// <summary>
        /// La quantité de medication actuellement transmise
        /// </summary>
        [DataMember]
        public decimal? QtyIssued { get; set; }

        /// <summary>
        /// La quantité de medication a son ordre initial. Avant toute oblications de réclamation.
        /// </summary>
        [DataMember]
        public decimal FirstBalanceOwingQtyIssued { get; set; }


        /// <summary>
        /// Les status du Balance Owing
        /// </summary>
        [DataMember]
        public BalanceOwingStatus Status { get; set; }
    }
}
