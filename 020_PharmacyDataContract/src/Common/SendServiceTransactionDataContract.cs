/*
 * Carries a prescription service operation to be processed. It pairs the new service with the old
 * service and its completed claim details, and adds the patient and the new claim details. Flags
 * cover claiming, skipping claim verification, skipping inventory movement and post-dated
 * processing. It also carries an on-demand service, the tax rate configurations, the dispensing
 * options and the local pack sizes.
 */
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Common
{
    [DataContract]
    public class SendServiceTransactionDataContract
    {
        [DataMember]
        public PatientDataContract Patient { get; set; }

        [DataMember]
        public PrescriptionServiceDataContract PrescriptionService { get; set; }

        [DataMember]
        public PrescriptionServiceDataContract OldPrescriptionService { get; set; }

        [DataMember]
        public ClaimDetailsDataContract[] OldCompletedClaimsDetails { get; set; }

        [DataMember]
        public PrescriptionServiceOperation Operation { get; set; }

        [DataMember]
        public DateTime TransactionDateTime { get; set; }

        [DataMember]
        public bool MustClaim { get; set; }

        [DataMember]
        public bool SkipClaimVerification { get; set; }

        [DataMember]
        public bool SkipInventoryMovement { get; set; }

        [DataMember]
        public bool IsPostDatedProcess { get; set; }

        [DataMember]
        public List<ClaimDetailsDataContract> ClaimDetails { get; set; }

        [DataMember]
        public OnDemandService OnDemandService { get; set; }

        [DataMember]
        public ConfigurationsDataContract TaxRatesConfigurations { get; set; }

        /// <summary>
        /// Liste des indications thérapeutiques
        /// </summary>
        [DataMember]
        public DispensingOptionDataContract[] DispensingOptions { get; set; }

        /// <summary>
        /// Liste des formats de présentation de produits disponible dans la banque de donnée locale
        /// </summary>
        [DataMember]
        public PackSizeDataContract[] PackSizes { get; set; }

        /// <summary>
        /// Stamps the current UTC time and starts every flag as false, which is also the bool
        /// default. A DataContractSerializer skips this constructor, so deserialized instances take
        /// these values from the payload instead.
        /// </summary>
        public SendServiceTransactionDataContract()
            : base()
        {
            TransactionDateTime = DateTime.UtcNow;
            MustClaim = false;
            SkipInventoryMovement = false;
            SkipClaimVerification = false;
            IsPostDatedProcess = false;
        }
    }
}
