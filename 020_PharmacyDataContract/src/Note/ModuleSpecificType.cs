/*
 * Byte-backed module subtypes; None is 0, and the others sit at 31 to 32 and 71 to 73.
 */
namespace Pharmacy.DataContract.Note
{
    public enum ModuleSpecificType : byte
    {
        None = 0,
        OTC = 31,
        ExternalPrescription = 32,
        AdverseReaction = 71,
        PrescriptionNote = 72,
        ProfessionalServiceNote = 73
    }
}
