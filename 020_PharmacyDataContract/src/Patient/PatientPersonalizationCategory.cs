/*
 * Personalization groups numbered 0 to 5; ThermalReceipt is the default value.
 */
namespace Pharmacy.DataContract.Patient
{
    public enum PatientPersonalizationCategory
    {
        ThermalReceipt = 0,
        Discount = 1,
        Date = 2,
        MarChart = 3,
        Provider = 4,
        Printing = 5
    }
}
