/*
 * Carries a request to build pharmacy transactions for one tenant over a date range. The tenant id
 * is validated as a required choice, and the range always starts as an empty object.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Resources.ExternalSystem;

namespace Infrastructure.DataContract.ExternalSystem
{
    [DataContract]
    public class BuildPharmacyTransactionsDataContract
    {
        /// <summary>
        /// NonEmptyGuid rejects an unset tenant, so Guid.Empty fails validation with the
        /// Must_Select_Tenant message.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(BuildPharmacyTransactionsDataContractRes), Name = "Tenant")]
        [NonEmptyGuid(ErrorMessageResourceType = typeof(BuildPharmacyTransactionsDataContractRes), ErrorMessageResourceName = "Must_Select_Tenant")]
        public Guid TenantUniqueId { get; set; }

        [DataMember]
        public DateRangeBaseDataContract DateRange { get; set; }

        public BuildPharmacyTransactionsDataContract()
        {
            // DataContractSerializer does not run constructors, so after deserialization DateRange
            // is whatever the payload held.
            DateRange = new DateRangeBaseDataContract();
        }
    }
}
