/*
 * Zero-based lab test tab positions, with local tests at 0 and DSQ at 1.
 */
namespace Pharmacy.Presentation.ViewModel
{
    public static class LabTestTabIndex
    {
        public const int LocalLabTestsTabIndex = 0;
        public const int DSQLabTestsTabIndex = 1;
    }

}
