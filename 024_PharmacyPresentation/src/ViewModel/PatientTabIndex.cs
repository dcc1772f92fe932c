/*
 * Zero-based tab positions on the patient screen, eleven contiguous values from details at 0 to
 * events history at 10. As plain int constants nothing checks them, so keep the sequence free of
 * gaps and duplicates when adding a tab.
 */
namespace Pharmacy.Presentation.ViewModel
{
    public static class PatientTabIndex
    {
        public const int PatientDetailsTabIndex = 0;
        public const int ComplementaryInfoTabIndex = 1;
        public const int ScannedImageTabIndex = 2;
        public const int CompliancePackOutputsTabIndex = 3;
        public const int PatientPortalTabIndex = 4;
        public const int AppointmentsTabIndex = 5;
        public const int TaskItemsTabIndex = 6;
        public const int PatientIncidentsTabIndex = 7;
        public const int PatientVaccinationTabIndex = 8;
        public const int DocumentsTabIndex = 9;
        public const int EventsHistoryTabIndex = 10;

    }

}
