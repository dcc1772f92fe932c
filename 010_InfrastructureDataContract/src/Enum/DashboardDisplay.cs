using System;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// DashboardDisplay
    /// </summary>
    [Flags]
    [EnumResource(typeof(Resources.Enum.DashboardDisplay))]
    public enum DashboardDisplay
    {
        /// <summary>
        /// Each section of the dashboard has its own bit, so the displayed sections combine. For
        /// example, DataEntry | Payment = 0xA0.
        /// </summary>
        None = 0x0,

        /// <summary>
        /// Afficher les nouvelles association de patients à la main du dashboard 
        /// </summary>
        PatientValidationNewPatientAssociation = 0x0001,

        /// <summary>
        /// Afficher les mise à jour de dossier de patients à la main du dashboard  
        /// </summary>
        PatientValidationPatientFileUpdate = 0x0002,

        /// <summary>
        /// Afficher les validation de demande de rendez-vous à la main du dashboard  
        /// </summary>
        PatientValidationAppointmentRequestValidation = 0x0004,

        /// <summary>
        /// Afficher les validation de demande de rendez-vous avec note à la main du dashboard  
        /// </summary>
        PatientValidationAppointmentRequestValidationWithNote = 0x0008,

        /// <summary>
        /// Afficher les associations de dossier patient avec rendez-vous à la main du dashboard  
        /// </summary>
        PatientValidationPatientFileAssociationAppointment = 0x0010,

        /// <summary>
        /// DataEntry is bit 5, 0x20.
        /// </summary>
        DataEntry = 0x0020,

        /// <summary>
        /// Afficher les validation de fiche de travail à la main du dashboard  
        /// </summary>
        WorkOrderValidation = 0x0040,

        /// <summary>
        /// Afficher les validation de paiement manquant à la main du dashboard  
        /// </summary>
        Payment = 0x0080,

        /// <summary>
        /// Afficher les emballage livré à la main du dashboard  
        /// </summary>
        PackagingDelivery = 0x0100,

        NewGuestAppointmentPatient = 0x0200,

        OnlineAppointmentNormal = 0x0400,

        OnlineAppointmentProtected = 0x0800,

        RefillValidation = 0x1000
    }
}
