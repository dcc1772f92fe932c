/*
 * String keys that name messages passed among group view models; every value is identical to its
 * constant's name, and all values are distinct, so each key stands for exactly one kind of
 * message.
 */
namespace Pharmacy.Presentation.Container.Parameter
{
    public class GroupParameter
    {
        public const string GroupSelectionChanged = "GroupSelectionChanged";

        public const string GroupDetailsSelectionChanged = "GroupDetailsSelectionChanged";

        /// <summary>
        /// Setting the checked patients and getting the patients list use two different keys.
        /// </summary>
        public const string GroupSetCheckedPatients = "GroupSetCheckedPatients";

        public const string GroupGetPatientsList = "GroupGetPatientsList";

        /// <summary>
        /// Batch keys come in Changed and Get forms, such as GroupBatchRefillParametersChanged and
        /// GroupGetBatchRefillParameters, which are separate strings and must not be swapped.
        /// </summary>
        public const string GroupBatchPrintingParametersChanged = "GroupBatchPrintingParametersChanged";

        public const string GroupModifyStateChanged = "GroupModifyStateChanged";

        public const string GroupBatchRefillParametersChanged = "GroupBatchRefillParametersChanged";

        public const string GroupBatchContextChanged = "GroupBatchContextChanged";

        public const string GroupUpdateRenewableCounter = "GroupUpdateRenewableCounter";

        public const string GroupGetCompliancePackPrintingParameters = "GroupGetCompliancePackPrintingParameters";

        public const string GroupResetBatchParameters = "GroupResetBatchParameters";

        public const string GroupGetBatchRefillParameters = "GroupGetBatchRefillParameters";

        /// <summary>
        /// The Initialize and Set variants for the grouping open state use distinct keys.
        /// </summary>
        public const string GroupInitializeGroupingOpenState = "GroupInitializeGroupingOpenState";

        public const string GroupSetGroupingOpenState = "GroupSetGroupingOpenState";

        public const string GroupGetIsAllMandatoryInfoFilledOut = "GroupGetIsAllMandatoryInfoFilledOut";

        public const string GroupRaisePropertyChangedIsRequiredFieldVisible = "GroupRaisePropertyChangedIsRequiredFieldVisible";

        public const string GroupPatientsLoaded = "GroupPatientsLoaded";

        /// <summary>
        /// The four batch progression keys share the GroupBatchProgression prefix, and their values
        /// repeat the full constant names.
        /// </summary>
        public const string GroupBatchProgressionSetDefaultValues = "GroupBatchProgressionSetDefaultValues";

        public const string GroupBatchProgressionSetIsVisible = "GroupBatchProgressionSetIsVisible";

        public const string GroupBatchProgressionSetProgressBarCompletedState = "GroupBatchProgressionSetProgressBarCompletedState";

        public const string GroupBatchProgressionSetProgressBarIncompletedCount = "GroupBatchProgressionSetProgressBarIncompletedCount";

        /// <summary>
        /// Send-to-dispenser parameters likewise have a Get key and a separate batch Changed key.
        /// </summary>
        public const string GroupGetSendToDispenserParameters = "GroupGetSendToDispenserParameters";

        public const string GroupBatchSendToDispenserParametersChanged = "GroupBatchSendToDispenserParametersChanged";

        public const string GroupGetGenerateReportParameters = "GroupGetGenerateReportParameters";

        public const string GroupGetReceiptAdvancedOptionsParameters = "GroupGetReceiptAdvancedOptionsParameters";

        public const string GroupSubscribed = "GroupSubscribed";

        public const string GroupGetMedicationAdministrationRecordParameters = "GroupGetMedicationAdministrationRecordParameters";

		/// <summary>
		/// GroupUniqueId keeps the same rule, so its value matches the constant name exactly.
		/// </summary>
		public const string GroupUniqueId = "GroupUniqueId";
	}
}
