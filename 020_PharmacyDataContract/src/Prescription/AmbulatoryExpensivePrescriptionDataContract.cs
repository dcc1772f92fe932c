using System.Linq;
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Pharmacy.DataContract.Prescription
{
    /// <summary>
    ///  Repesente les information essentiellle d'une ordanance chere
    /// pour affichage dans patient/ prescription_cheres_rapport
    /// </summary>
    [DataContractAttribute]
    public class AmbulatoryExpensivePrescriptionDataContract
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
        /// Le numero d'indentification du produit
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
        public string MedicationStrength { get; set; }

        /// <summary>
        /// La forme du produit
        /// </summary>
        [DataMember]
        public string MedicationForm { get; set; }

        /// <summary>
        /// La description des produits, concatenation de nom, dose, forme.
        /// </summary>
        public string ProductDescription
        {
            get
            {
                // Joins name, strength and form in that order with single spaces, skipping null or
                // blank parts. For example "Drug", null, "tablet" gives "Drug tablet"; all blank
                // gives "".
                var descriptions = new List<string>();
                descriptions.Add(this.ProductName);
                descriptions.Add(this.MedicationStrength);
                descriptions.Add(this.MedicationForm);
                return String.Join(" ", descriptions.Where(p => !String.IsNullOrWhiteSpace(p)));             
            }
        }

        /// <summary>
        /// Le code de prix
        /// </summary>
        [DataMember]
        public string PriceCode { get; set; }

        /// <summary>
        /// Quantité distribuée
        /// </summary>
        [DataMember]
        public decimal? QtyIssued { get; set; }

        /// <summary>
        /// Supply durant le jour pour la quantité
        /// </summary>
        [DataMember]
        public short? DaysSupply { get; set; }

        /// <summary>
        /// Prix de vente (montant dispensation)
        /// </summary>
        [DataMember]
        public decimal SellingCost { get; set; }

        /// <summary>
        /// Prix order (montant couvert par le regime + montant patient)
        /// </summary>
        [DataMember]
        public decimal TotalCost { get; set; }

        /// <summary>
        /// Propoertion des frais professionnel de cet order.
        /// </summary>
        public decimal ProfessionalFees
        {
            get
            {
                // The difference between the order total and the dispensing price. For example
                // 120.00 - 100.00 = 20.00. It is negative when SellingCost exceeds TotalCost. It
                // has no DataMember, so it is computed again wherever it is read.
                return this.TotalCost - this.SellingCost;
            }
        }
        [DataMember]
        public bool IsFirstService { get; set; }

    }
}
