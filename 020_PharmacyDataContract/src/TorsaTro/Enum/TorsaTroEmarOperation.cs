/*
 * Six operations, AddPatient 0 through UpdatePatient 5, in declaration order.
 */
namespace Pharmacy.DataContract.TorsaTro.Enum
{
    public enum TorsaTroEmarOperation
    {
        AddPatient,
        DeletePatient,
        AddPrescription,
        DeletePrescription,
        GetProfile,
        UpdatePatient
    }
}
