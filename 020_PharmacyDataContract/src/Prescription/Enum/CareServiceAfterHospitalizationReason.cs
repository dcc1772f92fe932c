using System.ComponentModel.DataAnnotations;

namespace Pharmacy.DataContract.Prescription.Enum
{
    /// <summary>
    /// Raison du suivi professionnel / service suite à une hospitalisation
    /// </summary>
    public enum CareServiceAfterHospitalizationReason : int
    {
        ///<summary>
        ///Ajustement - Se rapporte à un ajout, modification ou arrêt pour une ordonnance déjà inscrite dans le profil périodique du patient en établissement, donc faisant partie des listes périodiques de la donnée échangée.
        ///</summary>
        [Display(ResourceType = typeof(Ressource.Prescription.Enum.CareServiceAfterHospitalizationReasonRes), Name = "Adjustment")]
        Adjustment,
        ///<summary>
        ///Ajout - Se rapporte à un ajout qui ne faisait pas partie des listes périodiques.
        ///</summary>
        [Display(ResourceType = typeof(Ressource.Prescription.Enum.CareServiceAfterHospitalizationReasonRes), Name = "Adding")]
        Adding,
        /// <summary>
        /// Arrêt - Se rapporte à un arrêt qui ne faisait pas partie des listes périodiques.
        /// </summary>
        [Display(ResourceType = typeof(Ressource.Prescription.Enum.CareServiceAfterHospitalizationReasonRes), Name = "Stop")]
        Stop
    }
}
