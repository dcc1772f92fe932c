/*
 * Document types; NewPrescription, at 0, is the only member and the default.
 */
namespace Pharmacy.DataContract.TorsaTro.Enum
{
    public enum TorsaTroDocumentType : short
    {
        NewPrescription
    }
}
