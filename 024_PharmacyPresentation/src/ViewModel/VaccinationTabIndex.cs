/*
 * Zero-based vaccination tab positions, with vaccines at 0 and boosters at 1.
 */
namespace Pharmacy.Presentation.ViewModel
{
    public static class VaccinationTabIndex
    {
        public const int VaccineTabIndex = 0;
        public const int BoosterTabIndex = 1;

    }

}
