using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Printing
{
    /// <summary>
    /// Data contract for printing batch compliance packaging
    /// </summary>
    /// <seealso cref="Pharmacy.DataContract.Printing.PrintingParamDataContract" />
    public class PrintBatchCompliancePackParamDataContract : PrintingParamDataContract
    {
        /// <summary>
        /// Gets or sets the compliance packs.
        /// </summary>
        /// <value>
        /// The compliance packs.
        /// </value>
        [DataMember]
        public List<PrintCompliancePackParamDataContract> CompliancePacks { get; set; }
    }
}
