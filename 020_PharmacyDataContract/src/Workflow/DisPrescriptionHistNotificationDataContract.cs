using Pharmacy.DataContract.DIS;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Workflow
{
    /// <summary>
    /// Représente un DataContract pour encapsuler les données reçues du DIS concernant des prescriptions anciennes version. Le DIS retourne une liste qui 
    /// permet d'activer ou non le bouton 'Prescription DIS'
    /// </summary>
    [DataContract]
    public class DisPrescriptionHistNotificationDataContract
    {
        /// <summary>
        /// Réponse DIS des prescriptions attendues 
        /// </summary>
        [DataMember] public DisMedicationPrescriptionHistResponseDataContract DisListMedicationPrescriptionHist { set; get; }
    }
}
