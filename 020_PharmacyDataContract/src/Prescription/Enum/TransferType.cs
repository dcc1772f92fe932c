/*
 * Transfer kinds as short values whose Descriptions repeat their names. None is 2, so a default
 * value reads as In.
 */
using System.ComponentModel;

namespace Pharmacy.DataContract.Prescription.Enum
{
    public enum TransferType : short
    {
        [Description("In")]
        In,
        [Description("Out")]
        Out,
        [Description("None")]
        None,
        [Description("Complete")]
        Complete,
        [Description("Pending")]
        Pending
    }
}
