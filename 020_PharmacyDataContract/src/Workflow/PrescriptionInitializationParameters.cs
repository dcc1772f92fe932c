using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Workflow
{
    /// <summary>
    /// Paramètres d'initialisation d'un processus de prescription
    /// </summary>
    [DataContract]
    public class PrescriptionInitializationParameters : DataContractBase
    {
        /// <summary>
        /// Indentifiant du patient pour lequel la prescription est créée
        /// </summary>
        [DataMember]
        public Guid PatientUniqueId { get; set; }
        /// <summary>
        /// Permet de savoir quel type de patient est concerné par la prescription
        /// </summary>
        [DataMember]
        public PersonType PatientType { get; set; }
        /// <summary>
        /// Permet de savoir si la prescription en création est de type Device ou non
        /// </summary>
        [DataMember]
        public bool IsDevice { get; set; }
        /// <summary>
        /// Permet de savoir si la prescription en création est de type PRESCRIBE ou non
        /// </summary>
        [DataMember]
        public bool IsPrescribe { get; set; }
        /// <summary>
        /// Type de prescription 
        /// </summary>
        [DataMember]
        public AdministrativeServiceType AdministrativeServiceType { get; set; }

        /// <summary>
        /// Uniquement utilisé pour l'importation des etsy ravitaillement pour les lier a la bonne prescription
        /// </summary>
        [DataMember]
        public Guid CreationIdentifier { get; set; }
        /// <summary>
        /// Permet de savoir si une prescription est la Stock
        /// </summary>
        [DataMember]
        public PrescriptionAttribute PrescriptionAttribute { get; set; }
        /// <summary>
        /// Indique si c'est le workflow de création est en différer
        /// </summary>
        [DataMember]
        public bool IsDeferred { get; set; }
        /// <summary>
        /// Administrative service is a vaccine
        /// Utilisé pour lié une vaccine (AdministrativeServiceVaccineSpecification) a la prescription (PrescriptionServiceVaccineSpecification)
        /// </summary>
        [DataMember] public Guid? AdministrativeServiceVaccineIdentifier { set; get; }
        #region CreatePrescriptionOption

        /// <summary>
        /// Option en création d'une prescription
        /// </summary>
        [DataMember]
        public WorkflowCreatePrescriptionOptionDataContract CreatePrescriptionOption { set; get; }
        #endregion
    }
}
