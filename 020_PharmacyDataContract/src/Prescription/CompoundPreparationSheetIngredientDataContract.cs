/*
 * One ingredient line of a compound preparation sheet. Each lookup (pack, form, supplier, special
 * consideration, special program) is held as an identifier alongside its display text, together
 * with prepared and billed quantities.
 */
#region

using System;
using System.Runtime.Serialization;
using Pharmacy.DataContract.Prescription.Enum;

#endregion

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class CompoundPreparationSheetIngredientDataContract
    {
        #region Properties

        [DataMember]
        public bool Active { get; set; }

        [DataMember]
        public string ProductName { get; set; }

        [DataMember]
        public string ProductIdentifier { get; set; }

        [DataMember]
        public string PackDescription { get; set; }

        /// <summary>
        /// The only non-nullable identifier on the line; every other lookup id may be null.
        /// </summary>
        [DataMember]
        public Guid PackUniqueId { get; set; }

        [DataMember]
        public string GenericName { get; set; }

        [DataMember]
        public string Strength { get; set; }

        [DataMember]
        public string Form { get; set; }

        [DataMember]
        public Guid? FormUniqueId { get; set; }

        /// <summary>
        /// Prepared and billed quantities are separate decimals, so a line can bill an amount that
        /// differs from what was compounded.
        /// </summary>
        [DataMember]
        public decimal PreparedQuantity { get; set; }

        [DataMember]
        public decimal BilledQuantity { get; set; }

        [DataMember]
        public string Supplier { get; set; }

        [DataMember]
        public Guid? SupplierUniqueId { get; set; }

        [DataMember]
        public Guid? SpecialConsiderationUniqueId { get; set; }

        [DataMember]
        public string SpecialConsideration { get; set; }

        [DataMember]
        public Guid? SpecialProgramUniqueId { get; set; }

        [DataMember]
        public string SpecialProgram { get; set; }
        #endregion // Properties
    }
}
