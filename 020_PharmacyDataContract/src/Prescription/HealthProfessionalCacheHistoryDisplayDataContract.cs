/*
 * Serializable history snapshot of a health professional, extending
 * CacheHistoryDisplayDataContract with name, address, city, province, professional type, licence,
 * history date and id, and an optional user id. ToHealthProfessionalDataContract turns one
 * snapshot into a search-result contract, so a history entry can be shown like a regular search
 * hit.
 */
using Infrastructure.DataContract.CDM;
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.CacheHistory;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class HealthProfessionalCacheHistoryDisplayDataContract : CacheHistoryDisplayDataContract
    {
        [DataMember]
        public Guid HealthProfessionalUniqueId { get; set; }
        [DataMember]
        public string LastName { get; set; }
        [DataMember]
        public string FirstName { get; set; }
        [DataMember]
        public string Address { get; set; }
        [DataMember]
        public string City { get; set; }
        [DataMember]
        public EnumCanadaProvince? Province { get; set; }
        [DataMember]
        public StringDataContract ProfessionalTypeDescription { get; set; }
        [DataMember]
        public StandardProfessionalType StandardProfessionalType { get; set; }
        [DataMember]
        public string License { get; set; }
        [DataMember]
        public DateTime HistoryDate { get; set; }
        [DataMember]
        public long HistoryId { get; set; }
        [DataMember]
        public Guid? UserUniqueId { get; set; }

        /// <summary>
        /// Copies identity, name, address, province and licence, and sets Grouping to WithinSystem
        /// on every call. It wraps the type description and standard type in a new
        /// ProfessionalTypeDataContract. HistoryDate, HistoryId and UserUniqueId are not copied.
        /// </summary>
        public SearchResultHealthProfessionalDataContract ToHealthProfessionalDataContract()
        {
            return new SearchResultHealthProfessionalDataContract
            {
                UniqueId = HealthProfessionalUniqueId,
                LastName = LastName,
                FirstName = FirstName,
                Address = Address,
                City = City,
                Province = Province,
                Grouping = HealthProfessionalGroup.WithinSystem,
                ProfessionalType = new ProfessionalTypeDataContract { Description = ProfessionalTypeDescription, StandardProfessionalType = StandardProfessionalType },
                ProfessionalLicense = License
            };
        }
    }
}
