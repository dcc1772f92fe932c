using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Les options de formatage de la liste des médications ordonnées.
    /// </summary>
    [EnumResource(typeof(Resources.Enum.CompliancePackMedicationList))]
    public enum CompliancePackMedicationList
    {
        /// <summary>
        /// No medication list.
        /// </summary>
        None = 0,

        /// <summary>
        /// Product name
        /// </summary>
        ProductName = 1,

        /// <summary>
        /// Rx numbering
        /// </summary>
        RxNumbering = 2,
        MaxRx = 3,
        NoPharmacyIdentifiers = 4
    }
}
