/*
 * Three data extraction kinds numbered from 1, so the default value 0 names none of them.
 */
namespace Infrastructure.DataContract.ExternalSystem.Enum
{
    public enum DataExtractionType
    {
        PharmacyTransaction = 1,
        SalesSummary = 2,
        Patient = 3,
    }
}
