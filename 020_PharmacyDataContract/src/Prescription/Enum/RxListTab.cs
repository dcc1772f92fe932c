using System.ComponentModel.DataAnnotations;

namespace Pharmacy.DataContract.Prescription.Enum
{
    public enum RxListTab
    {
        /// <summary>
        /// Main is pinned at 0. The other tabs follow implicitly, so Dis is 5, ElectronicRxDomain
        /// is 6 and TorsaTro is 7.
        /// </summary>
        [Display(ResourceType = typeof(Ressource.Prescription.Enum.RxListTabRes), Name = "Main")]
        Main = 0,
        [Display(ResourceType = typeof(Ressource.Prescription.Enum.RxListTabRes), Name = "Deferred")]
        Deferred,
        [Display(ResourceType = typeof(Ressource.Prescription.Enum.RxListTabRes), Name = "OTC")]
        OTC,
        [Display(ResourceType = typeof(Ressource.Prescription.Enum.RxListTabRes), Name = "Reference")]
        Reference,
        [Display(ResourceType = typeof(Ressource.Prescription.Enum.RxListTabRes), Name = "AdministrativeService")]
        AdministrativeService,
        /// <summary>
        /// Dossier pharmacologique (DIS) 
        /// </summary>
        [Display(ResourceType = typeof(Ressource.Prescription.Enum.RxListTabRes), Name = "Dis")]
        Dis,
        /// <summary>
        /// Ordonnance électronique (DIS) 
        /// </summary>
        [Display(ResourceType = typeof(Ressource.Prescription.Enum.RxListTabRes), Name = "ElectronicRxDomain")]
        ElectronicRxDomain,
        /// <summary>
        /// Each Display Name must exist as a key in RxListTabRes, or the tab label cannot be
        /// resolved.
        /// </summary>
        [Display(ResourceType = typeof(Ressource.Prescription.Enum.RxListTabRes), Name = "TorsaTro")]
        TorsaTro
    }
}
