/*
 * Change kind for one compliance pack; None, value 0, is the default.
 */
using System;

namespace Pharmacy.DataContract.CompliancePack.Enum
{
    public enum PatientCompliancePackChangeType
    {
        None = 0,
        Added = 1,
        Modified = 2,
        Removed = 3
    }
}
