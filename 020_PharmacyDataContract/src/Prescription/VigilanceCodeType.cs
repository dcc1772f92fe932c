/*
 * Two vigilance code kinds on one line: Prob 0 and Diag 1.
 */
namespace Pharmacy.DataContract.Prescription
{
    public enum VigilanceCodeType
    {
        Prob, Diag
    }
}
