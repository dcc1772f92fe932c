/*
 * Compliance-pack change kinds numbered 0 to 6; Unknown is the default value.
 */
using System;

namespace Pharmacy.DataContract.CompliancePack.Enum
{
    public enum CompliancePackChangedType
    {
        Unknown = 0,
        Printed = 1,
        Reprinted = 2,
        Rejected = 3,
        Obsoleted = 4,
        Prepared = 5,
        Done = 6
    }
}
