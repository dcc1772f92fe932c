using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.Prescription.Enum;
using Pharmacy.DataContract.Workflow;

namespace Pharmacy.DataContract.Prescription
{
    // Ajouter les nouveaux dérivés ici
    [KnownType(typeof(PrescribeAcceptedERarPrescriptionDataContract))]
    [DataContract]
    public class CopyPrescriptionDataContract
    {
        /// <summary>
        /// A derived type must also be listed in KnownType above so the serializer accepts it in
        /// place of this one.
        /// </summary>
        public CopyPrescriptionDataContract()
        {
        }

        /// <summary>
        /// Identifiant du service qui doit être copié pour générer le renouvellement
        /// </summary>
        [DataMember]
        public Guid PrescriptionServiceUniqueId { get; set; }

        /// <summary>
        /// Identifiant du patient demandant le renouvellement
        /// </summary>
        [DataMember]
        public Guid PatientUniqueId { get; set; }

        /// <summary>
        /// Permet de sauter l'étape de collecte d'informations si tout est complet
        /// </summary>
        [DataMember]
        public bool AdaptRenewMode { get; set; }

        /// <summary>
        /// Gère si l'on copie une Rx en processus de transfert de bons patients
        /// </summary>
        [DataMember]
        public bool MoveRxMode { get; set; }

        /// <summary>
        /// Gère si l'on vient du processus de transfert avec la gestion de la quantité qui reste à dispenser
        /// </summary>
        [DataMember]
        public bool UseRemainingQuantity { get; set; }

        /// <summary>
        /// Récupère l'option qui a servit à créer l'ordonnance
        /// </summary>
        [DataMember]
        public WorkflowCreatePrescriptionOptionDataContract CreatePrescriptionOption { get; set; }

        // Import entre pharmacies

        /// <summary>
        /// Gère si l'on vient d'un import entre pharmacie ou non
        /// </summary>
        [DataMember]
        public bool IsImportFromLinkedPharmacies { get; set; }


        /// <summary>
        /// Récupère l'ordonnance comme différée ou non lors de l'import inter officine
        /// </summary>
        [DataMember]
        public bool ImportAsDeferred { get; set; }

        /// <summary>
        /// Système d'import pour les pharmacies connectés
        /// </summary>
        [DataMember]
        public PrescriptionServiceDataContract ImportedService { get; set; }

        // Généralités de la prescription à copier
        /// <summary>
        /// Identifiant de prescripteur 
        /// </summary>
        [DataMember]
        public HealthProfessionalDataContract Prescriber { get; set; }


        /// <summary>
        /// Plain text carried with the prescriber; it has no validator here.
        /// </summary>
        [DataMember]
        public string PrescriberDisLicense { get; set; }

        /// <summary>
        /// Généré l'ordonnance depuis un service professionnel
        /// </summary>
        [DataMember]
        public bool CreatedFromProfessionalService { get; set; }

        /// <summary>
        /// Copied with the other fields in CopyFrom; any new DataMember must be added there too.
        /// </summary>
        [DataMember]
        public bool ForceUseOfImportedService { get; set; }

        /// <summary>
        /// Copies every field by reference, so ImportedService, Prescriber and
        /// CreatePrescriptionOption are shared with the source; data must not be null.
        /// </summary>
        public void CopyFrom(CopyPrescriptionDataContract data)
        {
            PrescriptionServiceUniqueId = data.PrescriptionServiceUniqueId;
            PatientUniqueId = data.PatientUniqueId;
            AdaptRenewMode = data.AdaptRenewMode;
            IsImportFromLinkedPharmacies = data.IsImportFromLinkedPharmacies;
            ImportAsDeferred = data.ImportAsDeferred;
            ImportedService = data.ImportedService;
            Prescriber = data.Prescriber;
            PrescriberDisLicense = data.PrescriberDisLicense;
            MoveRxMode = data.MoveRxMode;
            UseRemainingQuantity = data.UseRemainingQuantity;
            CreatePrescriptionOption = data.CreatePrescriptionOption;
            CreatedFromProfessionalService = data.CreatedFromProfessionalService;
            ForceUseOfImportedService = data.ForceUseOfImportedService;
        }
    }
}
