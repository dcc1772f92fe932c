/*
 * Fault levels numbered 0 to 3; High, not Information, is the default value.
 */
using Infrastructure.Common;

namespace Pharmacy.DataContract.Common
{
    public enum FaultExceptionSeverity
    {
        High = 0,
        Fatal = 1,
        Blocking = 2,
        Information = 3
    }
}
