using System.Linq.Expressions;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Printing
{
    /// <summary>
    /// Data contract used to pass parameter to <see cref="IPrintingProvider"/>
    /// The data contract have the data that need to be printed in PDF format.
    /// </summary>
    [DataContract]
    public class PrintingImageParamDataContract : PrintingParamDataContract
    {
        /// <summary>
        /// Gets or sets the image byte.
        /// </summary>
        /// <value>
        /// The image byte.
        /// </value>
        [DataMember]
        public byte[] ImageByte { get; set; }
    }
}
