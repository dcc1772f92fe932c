/*
 * Display mode for differences; Synchronize, value 0, is the default.
 */
namespace Pharmacy.DataContract.DIS
{
    public enum DifferenceDisplayMode
    {
        Synchronize = 0,
        DisplayOnly = 1,
        NotVisible = 2
    }
}
