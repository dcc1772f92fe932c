/*
 * Prescriber kinds with explicit codes; Undefined, at 0, is the default.
 */
namespace Pharmacy.DataContract.Prescription.Enum
{
    public enum RxPrescriberType
    {
        Undefined = 0,
        Doctor = 1,
        LocalPharmacist = 2,
        RemotePharmacist = 3
    }
}
