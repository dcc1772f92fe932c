/*
 * Signature state of a receivable detail; NotRequired, value 0, is the default.
 */
using System;
using Infrastructure.Common;

namespace Pharmacy.DataContract.AR.Enum
{
    public enum ARDetailSignedMode
    {
        NotRequired = 0,
        Unsigned = 1,
        Signed = 2
    }
}
