using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Represente les options de gestion de tri 
    /// </summary>
    [EnumResource(typeof(Resources.Enum.DetailedRxListSortingOption))]
    public enum DetailedRxListSortingOption
    {
        /// <summary>
        /// Tri en ordre chronologique
        /// </summary>
        DispenseDate = 0,

        /// <summary>
        /// Tri par ordre alphabétique
        /// </summary>
        ProductName = 1,

        /// <summary>
        /// Tri par prétripteur
        /// </summary>
        Prescriber = 2,

        /// <summary>
        /// Tri par numéro d'ordonnance
        /// </summary>
        RxNumber = 3
    }
}
