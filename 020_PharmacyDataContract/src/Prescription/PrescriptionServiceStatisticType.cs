/*
 * Two statistic kinds: Prescription 0 and Transfer 1.
 */
namespace Pharmacy.DataContract.Prescription
{
    public enum PrescriptionServiceStatisticType
    {
        Prescription = 0,
        Transfer = 1
    }
}
