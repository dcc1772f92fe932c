/*
 * DUR result code; Success is 0, so an unset code reads as success.
 */
namespace Pharmacy.DataContract.DUR
{
    public enum DURReturnCode
    {
        Success = 0,

        RxExcluded = 1,

        ExceptionOccurred = 2
    }
}
