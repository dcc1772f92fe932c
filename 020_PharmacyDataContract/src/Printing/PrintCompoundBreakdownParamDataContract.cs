/*
 * Compound breakdown print parameters: the shared printing fields plus one IncludeCost flag.
 */
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Printing
{
    [DataContract]
    public class PrintCompoundBreakdownParamDataContract : PrintingParamDataContract
    {
        [DataMember(Order = 0)]
        public bool IncludeCost { get; set; }
    }
}
