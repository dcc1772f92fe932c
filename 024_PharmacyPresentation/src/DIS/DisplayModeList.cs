namespace Pharmacy.Presentation.DIS
{
    /// <summary>
    /// Display modes of a DIS list.
    /// </summary>
    public enum DisplayModeList
    {
        /// <summary>
        /// Values are explicit and do not follow display order: UnfilledDeviceSummary is 6, after
        /// the filled modes, so keep existing numbers if the values are persisted or compared.
        /// </summary>
        UnfilledSummary = 1,
        UnfilledDetail = 2,
        UnfilledDeviceDetail = 3,
        FilledSummary = 4,
        FilledDetail = 5,
        UnfilledDeviceSummary = 6,
        Hidden = 7,

        /// <summary>
        /// The modes of the DIS dosage and dispense instruction editors.
        /// </summary>
        List = 8,
        Create = 9,
        PrescriptionManager = 10,
        DosageRangeEdit = 11,
        ContainerEdit = 12,
        DosageInstructionsImport = 13,
        DisplayOnlyDischargeMedication = 14,
        PrescriptionListView = 15,
        RefillListView = 16,
        HomeCarePrescriptionListView = 17
    }
}
