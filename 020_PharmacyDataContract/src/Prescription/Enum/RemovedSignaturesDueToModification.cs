using System;

namespace Pharmacy.DataContract.Prescription.Enum
{
    /// <summary>
    /// Origine des signatures supprimées à la suite d'une modification sur le dossier d'ordonnance
    /// </summary>
    [Flags]
    public enum RemovedSignaturesDueToModification : short
    {
        /// <summary>
        /// Both origins may be set together, giving 3.
        /// </summary>
        None = 0,
        /// <summary>
        /// Validation d'une entrée de type Rx
        /// </summary>
        RxEntryValidation = 1 << 0,
        /// <summary>
        /// Validation du contenu du dossier patient
        /// </summary>
        ContentContainerValidation = 1 << 1
    }
}
