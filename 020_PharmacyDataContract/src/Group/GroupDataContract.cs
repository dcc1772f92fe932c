using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Ressource.Group;

namespace Pharmacy.DataContract.Group
{
    /// <summary>
    /// The Group
    /// </summary>
    [DataContract]
    [UssIncluded(Name = "Group")]
    public class GroupDataContract : DataContractBase, ICloneable
    {
        /// <summary>
        /// Gets or sets the Number
        /// </summary>
        [DataMember]
        [Required(ErrorMessageResourceName = "NumberRequired", ErrorMessageResourceType = typeof(GroupDataContractRes)), StringLength(10, ErrorMessageResourceName = nameof(Infrastructure.DataContract.Resources.Validator.StandardValidationMessage.FieldIsTooLong), ErrorMessageResourceType = typeof(Infrastructure.DataContract.Resources.Validator.StandardValidationMessage))]
        [Display(Name = "Number", ResourceType = typeof(GroupDataContractRes))]
        public string Number { get; set; }

        /// <summary>
        /// Gets or sets the Type
        /// </summary>
        [DataMember]
        [Display(Name = "Type", ResourceType = typeof(GroupDataContractRes))]

        public GroupType? Type { get; set; }

        /// <summary>
        /// Gets or sets the Name
        /// </summary>
        [DataMember]
        [Required(ErrorMessageResourceName = "NameRequired", ErrorMessageResourceType = typeof(GroupDataContractRes)), StringLength(60, ErrorMessageResourceName = nameof(Infrastructure.DataContract.Resources.Validator.StandardValidationMessage.FieldIsTooLong), ErrorMessageResourceType = typeof(Infrastructure.DataContract.Resources.Validator.StandardValidationMessage))]
        [Display(Name = "Name", ResourceType = typeof(GroupDataContractRes))]
        [UssIncluded(Name = "Name")]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the Note
        /// </summary>
        [DataMember]
        [Display(Name = "Note", ResourceType = typeof(GroupDataContractRes))]
        [StringLength(2048, ErrorMessageResourceName = nameof(Infrastructure.DataContract.Resources.Validator.StandardValidationMessage.FieldIsTooLong), ErrorMessageResourceType = typeof(Infrastructure.DataContract.Resources.Validator.StandardValidationMessage))]
        public string Note { get; set; }

        /// <summary>
        /// Gets or sets the ManagementPeriod
        /// </summary>
        [DataMember]
        [Range(0, 99, ErrorMessageResourceName = "ManagementPeriodOutOfRange", ErrorMessageResourceType = typeof(GroupDataContractRes))]
        [Display(Name = "ManagementPeriod", ResourceType = typeof(GroupDataContractRes))]
        public short? ManagementPeriod { get; set; }

        /// <summary>
        /// Gets or sets the ManagementDay
        /// </summary>
        [DataMember]
        [Display(Name = "ManagementDay", ResourceType = typeof(GroupDataContractRes))]
        public EnumDayOfWeek? ManagementDay { get; set; }

        /// <summary>
        /// Gets or sets the MonthlyAdministrationFee
        /// </summary>
        [DataMember]
        [Display(Name = "MonthlyAdministrationFee", ResourceType = typeof(GroupDataContractRes))]
        [DisplayFormat(DataFormatString = "{0:F2}", ApplyFormatInEditMode = true)]
        [RegularExpression(@"^\d{1,12}(?:[.,]\d{1,4})?$", ErrorMessageResourceName = "MonthlyAdministrationFeeNotValid",
            ErrorMessageResourceType = typeof(GroupDataContractRes))]
        [Range(0.00, double.MaxValue, ErrorMessageResourceName = "MonthlyAdministrationFeeOutOfRange",
            ErrorMessageResourceType = typeof(GroupDataContractRes))]
        public decimal? MonthlyAdministrationFee { get; set; }

        /// <summary>
        /// Gets or sets the AdministrativeFeePerService
        /// </summary>
        [DataMember]
        [Display(Name = "AdministrativeFeePerService", ResourceType = typeof(GroupDataContractRes))]
        [DisplayFormat(DataFormatString = "{0:F2}", ApplyFormatInEditMode = true)]
        [RegularExpression(@"^\d{1,12}(?:[.,]\d{1,4})?$", ErrorMessageResourceName = "AdministrativeFeePerServiceNotValid",
            ErrorMessageResourceType = typeof(GroupDataContractRes))]
        [Range(0.00, double.MaxValue, ErrorMessageResourceName = "AdministrativeFeePerServiceOutOfRange",
            ErrorMessageResourceType = typeof(GroupDataContractRes))]
        public decimal? AdministrativeFeePerService { get; set; }

        /// <summary>
        /// Gets or sets the DistributionMethodUniqueId
        /// </summary>
        [DataMember]
        [Display(Name = "DistributionMethod", ResourceType = typeof(GroupDataContractRes))]
        public Guid? DistributionMethodUniqueId { get; set; }

        /// <summary>
        /// Gets or sets the DistributionMethodFormat
        /// </summary>
        [DataMember]
        [Display(Name = "DistributionMethodFormat", ResourceType = typeof(GroupDataContractRes))]
        public CompliancePackPrintingFormat? DistributionMethodFormat { get; set; }

        /// <summary>
        /// Gets or sets the DistributionMethodPackagingType
        /// </summary>
        [DataMember]
        [Display(Name = "DistributionMethodPackagingType", ResourceType = typeof(GroupDataContractRes))]
        public CompliancePackPackagingType? DistributionMethodPackagingType { get; set; }

        /// <summary>
        /// Gets or sets the PatientSortOrder
        /// </summary>
        [DataMember]
        [Display(Name = "PatientSortOrder", ResourceType = typeof(GroupDataContractRes))]
        public PatientSortOrder PatientSortOrder { get; set; }

        /// <summary>
        /// Gets or sets the CompliancePackStartDay
        /// </summary>
        [DataMember]
        [Display(Name = "CompliancePackStartDay", ResourceType = typeof(GroupDataContractRes))]
        public EnumDayOfWeek? CompliancePackStartDay { get; set; }

        /// <summary>
        /// Gets or sets the deleted date (in cas of logical deleted.
        /// </summary>
        [DataMember]
        public DateTime? Deleted { get; set; }

        /// <summary>
        /// Gets or sets the LongTermCare
        /// </summary>
        [DataMember]
        public LongTermCareDataContract LongTermCare { get; set; }

        /// <summary>
        /// Gets or sets the mar chart printing preference to use for this group (override the establishment default printing preference if not null).
        /// </summary>
        [DataMember]
        public DataContractBase MarChartPrintingPreference { get; set; }

        /// <summary>
        /// Gets or sets the Default printing preference associated with GroupUniquId
        /// </summary>
        [DataMember]
        public DataContractBase CompliancePackPrintingPreference { get; set; }

        /// <summary>
        /// Gets or sets the ReceiptPrintFormat
        /// </summary>
        [DataMember]
        [Display(Name = "ReceiptPrintFormat", ResourceType = typeof(GroupDataContractRes))]
        public PrintFormat? ReceiptPrintFormat { get; set; }

        /// <summary>
        /// Gets or sets the HoaMorning
        /// </summary>
        [DataMember]
        public TimeSpan? HoaMorning { get; set; }

        /// <summary>
        /// Gets or sets the HoaNoon
        /// </summary>
        [DataMember]
        public TimeSpan? HoaNoon { get; set; }

        /// <summary>
        /// Gets or sets the HoaDinner
        /// </summary>
        [DataMember]
        public TimeSpan? HoaDinner { get; set; }

        /// <summary>
        /// Gets or sets the HoaNight
        /// </summary>
        [DataMember]
        public TimeSpan? HoaNight { get; set; }

        /// <summary>
        /// Gets or sets the CompliancePackPreparationFee
        /// </summary>
        [DataMember]
        [Display(Name = "CompliancePackPreparationFee", ResourceType = typeof(GroupDataContractRes))]
        [DisplayFormat(DataFormatString = "{0:0.00##}", ApplyFormatInEditMode = true)]
        public decimal? CompliancePackPreparationFee { get; set; }

        /// <summary>
        /// Gets or sets the CompliancePackPreparationFeeType
        /// </summary>
        [DataMember]
        public CompliancePackPreparationFeeType? CompliancePackPreparationFeeType { get; set; }

        /// <summary>
        /// Gets or sets the PriceCode
        /// </summary>
        [DataMember]
        [Display(Name = "PriceCode", ResourceType = typeof(GroupDataContractRes))]
        public string PriceCode { get; set; }

        /// <summary>Clones the instance.</summary>
        /// <returns>The clone.</returns>
        public object Clone()
        {
            return new GroupDataContract
            {
                Id = Id,
                UniqueId = UniqueId,
                Number = Number,
                Type = Type,
                Name = Name,
                Note = Note,
                DistributionMethodUniqueId = DistributionMethodUniqueId,
                ManagementPeriod = ManagementPeriod,
                ManagementDay = ManagementDay,
                MonthlyAdministrationFee = MonthlyAdministrationFee,
                AdministrativeFeePerService = AdministrativeFeePerService,
                PatientSortOrder = PatientSortOrder,
                CompliancePackStartDay = CompliancePackStartDay,
                LongTermCare = LongTermCare == null ? null : LongTermCare.Clone() as LongTermCareDataContract,
                DistributionMethodFormat = DistributionMethodFormat,
                Deleted = Deleted,
                DistributionMethodPackagingType = DistributionMethodPackagingType,
                MarChartPrintingPreference = MarChartPrintingPreference == null ? null : MarChartPrintingPreference.ToDataContractBase(),
                CompliancePackPrintingPreference = CompliancePackPrintingPreference == null ? null : CompliancePackPrintingPreference.ToDataContractBase(),
                ReceiptPrintFormat = ReceiptPrintFormat,
                HoaMorning = HoaMorning,
                HoaNoon = HoaNoon,
                HoaDinner = HoaDinner,
                HoaNight = HoaNight,
                CompliancePackPreparationFee = CompliancePackPreparationFee,
                CompliancePackPreparationFeeType = CompliancePackPreparationFeeType,
                PriceCode = PriceCode
            };
        }
    }
}
