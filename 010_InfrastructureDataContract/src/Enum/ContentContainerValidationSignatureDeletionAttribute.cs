using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;
using System;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Each field has its own bit, so several changed fields can be combined in one value. For
    /// example, Product | Sig is 5.
    /// </summary>
    [EnumResource(typeof(Resources.Enum.ContentContainerValidationSignatureDeletionAttribute))]
    [Flags]
    public enum ContentContainerValidationSignatureDeletionAttribute
    {
        /// <summary>
        /// None is 0 and means no field is flagged.
        /// </summary>
        None = 0,

        /// <summary>
        ///  Produit
        /// </summary>
        Product = 1,

        /// <summary>
        ///  DureeTraitement  Journée
        /// </summary>
        DaysSupply = 2,

        /// <summary>
        ///  sig
        /// </summary>
        Sig = 4,

        /// <summary>
        ///  Indication
        /// </summary>
        Indication = 8,

        /// <summary>
        ///  Precripteur
        /// </summary>
        Prescriber = 16,

        /// <summary>
        ///  Quantite
        /// </summary>
        QtyIssued = 32
    }
}
