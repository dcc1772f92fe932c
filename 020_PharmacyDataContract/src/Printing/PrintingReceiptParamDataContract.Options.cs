/*
 * Receipt print options: a date window, which items to include or exclude, message and preparation
 * details, copy and pagination overrides, language and work date. Items come in two forms.
 * ClinicalServices and PrescriptionsToExclude hold identifiers typed as the base contract, while
 * FullPrescriptionServices and FullClinicalServices hold full contracts.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using System;
using System.Collections.Generic;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.ProfessionalService;

namespace Pharmacy.DataContract.Printing
{
    public partial class PrintingReceiptParamDataContract : PrintingParamDataContract
    {
        /// <summary>
        /// Sits beside OverridenNumberOfCopies, a nullable count; the two are separate members and
        /// nothing in this contract links them.
        /// </summary>
        [DataMember]
        public bool OverrideNumberOfCopiesUsingConfigurationProperty { get; set; }

        /// <summary>
        /// Both dates are nullable and can be left unset independently.
        /// </summary>
        [DataMember]
        public DateTime? StartDate { get; set; }

        [DataMember]
        public DateTime? EndDate { get; set; }

        [DataMember]
        public bool WithDrugName { get; set; }

        [DataMember]
        public bool WithOtc { get; set; }

        [DataMember]
        public List<DataContractBase> ClinicalServices { get; set; }

        [DataMember]
        public List<DataContractBase> PrescriptionsToExclude { get; set; }

        [DataMember]
        public List<PrescriptionServiceDataContract> FullPrescriptionServices { get; set; }

        [DataMember]
        public List<ProfessionalServiceDataContract> FullClinicalServices { get; set; }

        [DataMember]
        public bool IncludeRxFullyCoveredByInsurance { get; set; }

        [DataMember]
        public bool IncludeRxCoveredByPaperClaim { get; set; }

        [DataMember]
        public bool IncludeClinicalServices { get; set; }

        [DataMember]
        public bool IncludeAdministrativeServices { get; set; }

        [DataMember]
        public bool IsPrintingSameDateRx { get; set; }

        [DataMember]
        public string CustomMessage { get; set; }

        [DataMember]
        public bool PrintPreparationIngredients { get; set; }

        [DataMember]
        public bool IsRxToPrintBasedOnRxSelection { get; set; }

        [DataMember]
        public bool IsPrintingReceiptOnGroupRefill { get; set; }

        [DataMember]
        public bool CanPrintDeliveryReceipt { get; set; }

        /// <summary>
        /// Nullable, so a request can leave pagination by department unset instead of forcing true
        /// or false.
        /// </summary>
        [DataMember]
        public bool? OverridePaginationByDepartment { get; set; }

        [DataMember]
        public int? OverridenNumberOfCopies { get; set; }

        [DataMember]
        public EnumLanguage? LanguageOverride { get; set; }

        /// <summary>
        /// Nullable like the date window, but a separate member from StartDate and EndDate.
        /// </summary>
        [DataMember]
        public DateTime? WorkDate { get; set; }        
    }
}
