using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.DataContract.Prescription
{
    /// <summary>
    /// Représente le rapport de demande de validation pour le remplissage
    /// </summary>
    [DataContract]
    public class AuthorizationCodeRequestReportValidateFillDataContract
    {
       
        /// <summary>
        /// Product informations
        /// </summary>
        [DataMember]
        public ProductsInformationsDataContract Products { get; set; }

        /// <summary>
        /// Prescription service
        /// </summary>
        [DataMember]
        public PrescriptionAggregateDataContract PrescriptionService { get; set; }

        /// <summary>
        /// Patient
        /// </summary>
        [DataMember]
        public PatientDataContract Patient { get; set; }

        /// <summary>
        /// Boolean pour signifier la nécessité d'imprimer
        /// </summary>
        [DataMember]
        public bool MustToBePrint { get; set; }

        /// <summary>
        /// RxNumber
        /// </summary>
        [DataMember]
        public long RxNumber { get; set; }

        /// <summary>
        /// Id du prescription service de l'ordonnance
        /// </summary>
        [DataMember]
        public Guid PrescriptionServicesUniqueId { get; set; }
    }
}
