/*
 * Coverage skipping mode; NoSkip, value 0, is the default.
 */
namespace Pharmacy.DataContract.Common
{
    public enum SkipCoverage
    {
        NoSkip = 0,
        SkipFirst = 1,
        SkipAll = 2
    }
}
