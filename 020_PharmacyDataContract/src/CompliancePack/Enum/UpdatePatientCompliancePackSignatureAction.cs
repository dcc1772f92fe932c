/*
 * Signature update action; Add is 0 and therefore the default.
 */
using System;

namespace Pharmacy.DataContract.CompliancePack.Enum
{
    public enum UpdatePatientCompliancePackSignatureAction
    {
        Add = 0,
        Remove = 1
    }
}
