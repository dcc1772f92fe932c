using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract;

namespace Pharmacy.DataContract.Prescription
{
    /// <summary>
    /// Prescriber List DataContract
    /// </summary>
    [DataContract]
    public class PrescriberListDataContract
    {
        /// <summary>
        /// UniqueId
        /// </summary>
        [DataMember]
        public Guid UniqueId { get; set; }
        /// <summary>
        /// License
        /// </summary>
        [DataMember]
        public string License { get; set; }
        /// <summary>
        /// LastName
        /// </summary>
        [DataMember]
        public string LastName { get; set; }
        /// <summary>
        /// FirstName
        /// </summary>
        [DataMember]
        public string FirstName { get; set; }
        /// <summary>
        /// ProfessionalType
        /// </summary>
        [DataMember]
        public string ProfessionalType { get; set; }
        /// <summary>
        /// Address
        /// </summary>
        [DataMember]
        public string Address { get; set; }
        /// <summary>
        /// City
        /// </summary>
        [DataMember]
        public string City { get; set; }
        /// <summary>
        /// Province
        /// </summary>
        [DataMember]
        public EnumCanadaProvince? Province { get; set; }
        /// <summary>
        /// PostalCode
        /// </summary>
        [DataMember]
        public string PostalCode { get; set; }
        /// <summary>
        /// PhoneNumber
        /// </summary>
        [DataMember]
        public string PhoneNumber { get; set; }
        /// <summary>
        /// PatientCount
        /// </summary>
        [DataMember]
        public Int32 PatientCount { get; set; }
        /// <summary>
        /// RegularRxDeferredCount
        /// </summary>
        [DataMember]
        public Int32 RegularRxDeferredCount { get; set; }
        /// <summary>
        /// RegularRxNewRxCount
        /// </summary>
        [DataMember]
        public Int32 RegularRxNewRxCount { get; set; }
        /// <summary>
        /// RegularRxRefillCount
        /// </summary>
        [DataMember]
        public Int32 RegularRxRefillCount { get; set; }
        /// <summary>
        /// CompoundDeferredCount
        /// </summary>
        [DataMember]
        public Int32 CompoundDeferredCount { get; set; }
        /// <summary>
        /// CompoundNewRxCount
        /// </summary>
        [DataMember]
        public Int32 CompoundNewRxCount { get; set; }
        /// <summary>
        /// CompoundRefillCount
        /// </summary>
        [DataMember]
        public Int32 CompoundRefillCount { get; set; }
        /// <summary>
        /// OverTheCounterCount
        /// </summary>
        [DataMember]
        public Int32 OverTheCounterCount { get; set; }
        /// <summary>
        /// AdministrativeRxCount
        /// </summary>
        [DataMember]
        public Int32 AdministrativeRxCount { get; set; }
        /// <summary>
        /// ClinicalServiceCount
        /// </summary>
        [DataMember]
        public Int32 ClinicalServiceCount { get; set; }
        /// <summary>
        /// TotalCount
        /// </summary>
        [DataMember]
        public Int32 TotalCount { get; set; }
        /// <summary>
        /// AcquisitionCost
        /// </summary>
        [DataMember]
        public Decimal AcquisitionCost { get; set; }
        /// <summary>
        /// TotalCost
        /// </summary>
        [DataMember]
        public Decimal TotalCost { get; set; }
        /// <summary>
        /// Profit
        /// </summary>
        [DataMember]
        public Decimal Profit { get; set; }
        /// <summary>
        /// ProfitMargin
        /// </summary>
        [DataMember]
        public Decimal ProfitMargin { get; set; }
        /// <summary>
        /// IsDeleted
        /// </summary>
        [DataMember]
        public Boolean IsDeleted { get; set; }
    }
}
