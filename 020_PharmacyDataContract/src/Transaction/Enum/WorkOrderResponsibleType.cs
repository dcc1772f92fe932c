/*
 * Work order responsible party: Patient is 0, PharmacyLinkUserAccount is 1.
 */
namespace Pharmacy.DataContract.Transaction.Enum
{
    public enum WorkOrderResponsibleType
    {
        Patient = 0,
        PharmacyLinkUserAccount = 1
    }
}
