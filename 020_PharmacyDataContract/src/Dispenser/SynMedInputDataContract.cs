/*
 * Extends the dispenser input with SynMed-specific fields: packaging format, accreditation,
 * per-Guid output maps, pack quantity, MAR settings and a pharmacist list.
 */
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.CompliancePack;
using Pharmacy.DataContract.Enum;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Dispenser
{
    [DataContractAttribute]
    public class SynMedInputDataContract : DispenserInputDataContract
    {
        [DataMemberAttribute]
        public SupportedSynMedPackagingType FormatType { get; set; }

        [DataMemberAttribute]
        public string PharmacyAccreditation { get; set; }

        /// <summary>
        /// Each Guid key maps to an array, so one key can hold several output numbers. The
        /// dictionary is null unless it is set.
        /// </summary>
        [DataMemberAttribute]
        public Dictionary<Guid, OutputNumber[]> OutputNumbers { get; set; }

        [DataMemberAttribute]
        public Dictionary<Guid, Guid[]> OutputUniqueIds { get; set; }

		/// <summary>
		/// Being decimal, fractional pack quantities such as 2.5 are kept exactly.
		/// </summary>
		[DataMemberAttribute]
		public decimal ProductPackQuantity { get; set; }

        [DataMemberAttribute]
        public bool IsElectronicMar { get; set; }
        [DataMemberAttribute]
        public string UrlMar { get; set; }

        [DataMemberAttribute]
        public HealthProfessionalDataContract[] Pharmacists { get; set; }
    }    
}
