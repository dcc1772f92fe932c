/*
 * Describes a change to a prescription as pairs of members: a boolean that says whether a setting
 * was modified, followed by its new value. A reader should apply a value only when its paired flag
 * is set, because the value members keep their defaults otherwise. Special considerations and
 * external provider changes carry no flag; a non-empty collection counts as a change. IsFastUpdate
 * reads the flags and collections to tell whether the request touches only settings outside a
 * fixed set, and Validate travels with the request as a plain boolean.
 */
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Interface;
using Pharmacy.DataContract.Prescription.Enum;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class ModifyRxDataContract
    {
        [DataMember]
        public bool BatchManagementStatusModified { get; set; }

        [DataMember]
        public BatchManagementStatus BatchManagementStatus { get; set; }

        [DataMember]
        public bool RxOnMarChartModified { get; set; }

        [DataMember]
        public bool IncludeInMar { get; set; }

        [DataMember]
        public bool PrescriptionInclusionModified { get; set; }

        [DataMember]
        public bool IncludeInCompliancePack { get; set; }

        [DataMember]
        public bool ExcludeInCompliancePack { get; set; }

        [DataMember]
        public bool ExternallyPreparedModified { get; set; }

        [DataMember]
        public bool ExternallyPrepared { get; set; }

        [DataMember]
        public bool QtyIssuedModified { get; set; }

        [DataMember]
        public decimal? QtyIssued { get; set; }

        [DataMember]
        public bool NextQtyIssuedModified { get; set; }

        [DataMember]
        public decimal? NextQtyIssued { get; set; }

        [DataMember]
        public bool QtyMaxIssuedByServiceModified { get; set; }

        [DataMember]
        public decimal? QtyMaxIssuedByService { get; set; }

        [DataMember]
        public bool DaysSupplyModified { get; set; }

        [DataMember]
        public short? DaysSupply { get; set; }

        [DataMember]
        public bool NextDaysSupplyModified { get; set; }

        [DataMember]
        public short? NextDaysSupply { get; set; }

        [DataMember]
        public bool NumberOfRefillsModified { get; set; }

        [DataMember]
        public int? NumberOfRefills { get; set; }

        [DataMember]
        public bool MinimumRefillIntervalModified { get; set; }

        [DataMember]
        public short? MinimumRefillInterval { get; set; }

        [DataMember]
        public bool StopDateModified { get; set; }

        [DataMember]
        public DateTime? StopDate { get; set; }

        [DataMember]
        public bool PrescriberModified { get; set; }

        [DataMember]
        public HealthProfessionalDataContract Prescriber { get; set; }

        [DataMember]
        public ThirdPartySpecialConsiderationDataContract[] SpecialConsiderations { get; set; }

        /// <summary>
        /// Maps a service unique id to a boolean; IsFastUpdate treats any entry at all as a change,
        /// whatever its value.
        /// </summary>
        [DataMember]
        public Dictionary<Guid, bool> ExternalPoviderModifications { get; set; }

        [DataMember]
        public bool Validate { get; set; }

        /// <summary>
        /// Has no DataMember attribute and no setter, so it is not serialized and is recomputed on
        /// every read from the members below.
        /// </summary>
        public bool IsFastUpdate
        {
            // Only some flags are checked: batch management, MAR chart, externally prepared, next
            // quantity, maximum quantity by service, next days supply and minimum refill interval
            // changes can all be set and still give true. For example, a request with only
            // QtyMaxIssuedByServiceModified set returns true, while one that also sets
            // StopDateModified returns false.
            get
            {
                // A null array and an empty array both count as no special considerations, so an
                // empty array does not block a fast update.
                var hasSpecialConsiderations = SpecialConsiderations != null && SpecialConsiderations.Length > 0;
                var hasExternalProviderModifications = ExternalPoviderModifications != null && ExternalPoviderModifications.Count > 0;

                return !PrescriptionInclusionModified
                    && !QtyIssuedModified
                    && !DaysSupplyModified
                    && !NumberOfRefillsModified
                    && !StopDateModified
                    && !PrescriberModified
                    && !hasSpecialConsiderations
                    && !hasExternalProviderModifications;
            }
        }
    }
}
