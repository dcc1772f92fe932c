using Infrastructure.DataContract.Attributes;
using Pharmacy.DataContract.Ressource.Prescription.Enum;

namespace Pharmacy.DataContract.Prescription.Enum
{
    /// <summary>
    /// Statut associé à un événement de cycle de vie d'une ordonnance dans le DIS.
    /// https://www.dossierdesante.gouv.qc.ca/professionnel/documentation/aide-memoire-medicaments-dis/etat-a-jour#c58899
    /// 'ActionStatus' dans la structure d'une ordonnance du DIS
    /// </summary>
    [EnumResource(typeof(Ressource.Prescription.Enum.DisPrescriptionActionStatus))]
    public enum DisPrescriptionActionStatus
    {
        /// <summary>
        /// Zero, so an unset action status reads as Unknown. The DIS statuses follow from 1
        /// (Active) to 10 (Rejected). Several of them share the same archived meaning in the
        /// descriptions below.
        /// </summary>
        Unknown,
        /// <summary>
        /// Sorti en médication active
        /// </summary>
        Active,
        /// <summary>
        /// Archivé
        /// </summary>
        Aborted,
        /// <summary>
        /// Archivé
        /// </summary>
        Cancelled,
        /// <summary>
        /// Archivé
        /// </summary>
        Completed,
        /// <summary>
        /// Non utilisé par le DIS
        /// </summary>
        Held,
        /// <summary>
        /// Endossé
        /// </summary>
        New,
        /// <summary>
        /// Archivé
        /// </summary>
        Suspended,
        /// <summary>
        /// Archivé
        /// </summary>
        Nullified,
        /// <summary>
        /// Remplacé par une autre ordonnance
        /// </summary>
        Obsolete,
        /// <summary>
        /// Non utilisé par le DIS
        /// </summary>
        Rejected,
        /// <summary>
        /// Statuses of an imported prescription's lifecycle that the import maps to a local
        /// status: Created, Acknowledged and Prepared leave it open; the others close it.
        /// </summary>
        Created = 11,
        Acknowledged = 12,
        Prepared = 13,
        Dispensed = 14,
        Expired = 15,
        NoLongerRequired = 16,

        /// <summary>
        /// A historical medication record of the DIS profile.
        /// </summary>
        HistoricalMedication = 17
    }
}
