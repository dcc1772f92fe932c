using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Workflow.Notification;
using Pharmacy.DataContract.Prescription;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Workflow
{
    /// <summary>
    /// Datacontract pour inclure les information du produit
    /// </summary>
    [DataContract] public class PrescriptionServiceProductChangedDataContract
    {
        /// <summary>
        /// Identifiant unique du patient du prescription
        /// </summary>
        [DataMember] public Guid PatientUniqueId { set; get; }

        /// <summary>
        /// Identifiant de la prescription
        /// </summary>
        [DataMember] public Guid PrescriptionServiceUniqueId { set; get; }

        /// <summary>
        /// Date du service de la prescription
        /// </summary>
        [DataMember] public DateTime ServiceDate { set; get; }

        /// <summary>
        /// Liste des status de la prescription relié à un pharmacie
        /// </summary>
        [DataMember] public List<PrescriptionServiceClaimStatusDataContract> ClaimStatus { set; get; }

        /// <summary>
        /// Identifiant du produit prescrit
        /// </summary>
        [DataMember] public Guid ProductUniqueId { set; get; }

        /// <summary>
        /// Nom du produit prescrit
        /// </summary>
        [DataMember] public string ProductName { set; get; }

        /// <summary>
        /// Force du produit prescrit
        /// </summary>
        [DataMember] public string ProductStrength { set; get; }

        /// <summary>
        /// Utilisé pour l'anciennes version mais la spec du produit est plutôt utilisé (ProductSpecification.GenericName)
        /// Nom générique du produit prescrit
        /// </summary>
        [DataMember] public string ProductGenericName { set; get; }

        /// <summary>
        /// Identifiant unique du format du produit prescrit
        /// </summary>
        [DataMember] public Guid PackUniqueId { set; get; }

        /// <summary>
        /// Liste des categories d'un produit
        /// </summary>
        [DataMember] public ProductCategoryDataContract[] Categories { set; get; }
    }
}
