using System;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Le spécifie les catégories associées dans les options de dispensation 
    /// </summary>
    [Flags]
    public enum DispensingOptionSubType
    {
        /// <summary>
        /// Undefined is 0. Printing | SpecializedPackaging = 3 covers both categories.
        /// </summary>
        Undefined = 0,

        /// <summary>
        ///  Impression
        /// </summary>
        Printing = 1,

        /// <summary>
        ///  emballage
        /// </summary>
        SpecializedPackaging = 2
    }
}
