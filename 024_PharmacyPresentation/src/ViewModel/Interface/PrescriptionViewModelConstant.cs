namespace Pharmacy.Presentation.ViewModel.Interface
{
    #region using

    using Pharmacy.DataContract.Transaction;

    #endregion using

    /// <summary>
    /// The constants used by the prescription view models.
    /// </summary>
    public static class PrescriptionViewModelConstant
    {
        #region Constants

        /// <summary>
        /// The detail tab name.
        /// </summary>
        public const string DetailTab = "Detail";

        /// <summary>
        /// The distribution detail
        /// </summary>
        public const string DisDetailTab = "DisDetail";

        /// <summary>
        /// The other tab name.
        /// </summary>
        public const string OtherTab = "Other";

        /// <summary>
        /// The external communication module tab name.
        /// </summary>
        public const string ExternalCommunicationTab = "ExternalCommunicationModule";

        /// <summary>
        /// The external module tab name.
        /// </summary>
        public const string ExternalModuleTab = "ExternalModule";

        /// <summary>
        /// The tranfer tab name.
        /// </summary>
        public const string TransferTab = "Transfer";

        /// <summary>
        /// The tranfer in tab name.
        /// </summary>
        public const string TransferInTab = "TransferIn";

        /// <summary>
        /// The define in property name.
        /// </summary>
        public const string DefinedInPropertyName = "";

        /// <summary>
        /// The identification section.
        /// </summary>
        public const string IdentificationSection = "Identification";

        /// <summary>
        /// The product section.
        /// </summary>
        public const string ProductSection = "Product";

        /// <summary>
        /// The pricing section.
        /// </summary>
        public const string PricingSection = "Pricing";

        /// <summary>
        /// The pricing details section.
        /// </summary>
        public const string PricingDetailsSection = "PricingDetails";

        /// <summary>
        /// The quantities section.
        /// </summary>
        public const string QuantitiesSection = "Quantities";

        /// <summary>
        /// The distribution detail information section.
        /// </summary>
        public const string DisDetailInformation = "Information";

        /// <summary>
        /// The dosage section.
        /// </summary>
        public const string DosageSection = "Dosage";

        /// <summary>
        /// The dispensing options section.
        /// </summary>
        public const string DispensingOptionsSection = "DispensingOptions";

        /// <summary>
        /// The detail section.
        /// </summary>
        public const string DetailSection = "Detail";

        /// <summary>
        /// The prescriber section.
        /// </summary>
        public const string PrescriberSection = "Prescriber";

        /// <summary>
        /// The stakeholders section
        /// </summary>
        public const string StakeholdersSection = "Stakeholders";

        /// <summary>
        /// The special considerations section.
        /// </summary>
        public const string SpecialConsiderationsSection = "SpecialConsiderations";

        /// <summary>
        /// The eRar section.
        /// </summary>
        public const string ERarSection = "ERar";

        /// <summary>
        /// The distribution detail summary section.
        /// </summary>
        public const string DisDetailSummarySection = "DisSummary";

        /// <summary>
        /// The administration service vaccine section.
        /// </summary>
        public const string AdminServVaccine = "AdminServVaccine";

        /// <summary>
        /// The transfer information (out) section
        /// </summary>
        public const string TransferInformationSection = "TransferOut";

        /// <summary>
        /// The transfer in information (in) section
        /// </summary>
        public const string TransferInInformationSection = "TransferIn";

        /// <summary>
        /// The original rx information section
        /// </summary>
        public const string TransferOriginalRxInformationSection = "OriginalRxInformation";

        /// <summary>
        /// The original rx section
        /// </summary>
        public const string OriginalRxSection = "OriginalRx";

        /// <summary>
        /// The administration service training section
        /// </summary>
        public const string AdminServTraining = "AdminServTraining";

        /// <summary>
        /// The administration service deprescribing section.
        /// </summary>
        public const string AdminServDeprescribing = "AdminServDeprescribing";

        /// <summary>
        /// The administration service patient support program section
        /// </summary>
        public const string AdminServPatientSupportProgram = "AdminServPatientSupportProgram";



        #endregion Constants
    }
}
