/*
 * Byte-sized report sections with the values 0, 1, 2, 4 and 8; 3 and 5 to 7 have no member.
 */
namespace Infrastructure.DataContract.Enum
{
    public enum TaskProgressionReportSection : byte 
    {
        PatientPrescription = 0 ,
        FinancialClaim = 1,
        Other = 2,
        Conversion = 4,
        Extractions = 8
    }
}
