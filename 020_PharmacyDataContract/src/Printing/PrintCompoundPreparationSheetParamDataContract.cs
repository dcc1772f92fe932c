using Infrastructure.DataContract.CDM.Enum;
using System.Linq.Expressions;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Printing
{
    /// <summary>
    /// Data contract for print compound preparation sheet report.
    /// </summary>
    [DataContract]
    public class PrintCompoundPreparationSheetParamDataContract : PrintingParamDataContract
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PrintCompoundPreparationSheetParamDataContract"/> class.
        /// </summary>
        public PrintCompoundPreparationSheetParamDataContract()
        {
        }
    }
}
