/*
 * Reasons nothing was printed, with None at 0 as the default.
 */
namespace Pharmacy.DataContract.Printing.Enum
{
    public enum PrintingNothingToPrintReason
    {
        None,
        NoServiceFound,
        Exclusion,
        TotalAmountIs0
    }
}
